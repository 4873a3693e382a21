/// <summary>
/// The side a cell's lanes keep to, stored as cellTypeInfo "CellDirection": for two lanes eLeft is
/// left and middle and eRight middle and right; for one lane it is that lane; three lanes use eMiddle.
/// </summary>
public enum eCellDirection
{
	eLeft,
	eMiddle,
	eRight
}
