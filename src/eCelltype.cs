/// <summary>
/// Corridor cell types: the level ones, then uphill and downhill (three lanes, two lanes, one lane in
/// two variants), then the rooms. CharacterMovement treats every type from eReceptionCorridor on as a
/// room, and CharacterScript2 computes types from this order.
/// </summary>
public enum eCelltype
{
	eForward3,
	eLeft2Forward,
	eRight2Forward,
	eLeftForward,
	eMiddleForward,
	eRightForward,

	eUp3,
	eLeft2Up,
	eRight2Up,
	eLeftUpDD,
	eMiddleUpDD,
	eRightUpDD,
	eLeftUpDR,
	eMiddleUpDR,
	eRightUpDR,

	eDown3,
	eLeft2Down,
	eRight2Down,
	eLeftDownDD,
	eMiddleDownDD,
	eRightDownDD,
	eLeftDownDR,
	eMiddleDownDR,
	eRightDownDR,

	eReceptionCorridor
}
