/*
 * Turns sound requests into playback. Other scripts write a category's static state field; each
 * frame Update plays the matching clip on that category's own AudioSource, and each clip-playing
 * path resets the field, so one request plays at most once. Zombie, player, weapon, dialog and
 * power-up sounds are gated by StaticVariables.shouldPlaySounds. Background music is not gated and
 * uses the bPlaySoundOnce latch instead of a reset. Awake turns sounds on before Start clears the
 * request fields and adds one AudioSource per category.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// The request fields are static, so any script can set them without a reference, and their
    /// values survive scene loads until Start resets them.
    /// </summary>
    public static ZombieSoundState zombieCurrState;
    public static PlayerSoundState playerCurrState;
    public static WeaponSoundTypes weaponCurrSoundState;
    public static DialogSoundTypes dialogCurrState;
    public static PowerupSoundTypes powerupCurrState;
    public static BGMSoundTypes bgmCurrState;

    private AudioSource ZombieAudioSource;
    private AudioSource PlayerAudioSource;
    private AudioSource WeaponAudioSource;
    private AudioSource DialogAudioSource;
    private AudioSource PowerupAudioSource;
    private AudioSource bgmAudioSource;

    /// <summary>
    /// The initializer lengths are only defaults, since arrays serialized in the Inspector replace
    /// them. The switches below index into whatever length is assigned.
    /// </summary>
    public AudioClip[] zombieSoundClips = new AudioClip[6];
    public AudioClip[] playerSoundClips = new AudioClip[5];
    public AudioClip[] weaponSoundClips = new AudioClip[7];
    public AudioClip[] dialogSoundClips = new AudioClip[11];
    public AudioClip[] powerupSoundClips = new AudioClip[5];
    public AudioClip[] BGMs = new AudioClip[2];

    public GameObject gameOverMenu;
    /// <summary>
    /// Latch for background music: Update starts a track only while this is false and then sets it.
    /// A new track therefore needs bgmCurrState changed and this flag cleared.
    /// </summary>
    public static bool bPlaySoundOnce;

    // Use this for initialization
    private void Start()
    {
        // bgmCurrState and bPlaySoundOnce are not reset here, so music state carries over from
        // earlier instances.
        zombieCurrState = ZombieSoundState.Idle;
        playerCurrState = PlayerSoundState.Idle;
        weaponCurrSoundState = WeaponSoundTypes.None;
        dialogCurrState = DialogSoundTypes.None;
        powerupCurrState = PowerupSoundTypes.None;

        // Each category gets a separate AudioSource on this GameObject, so a new clip in one
        // category does not cut off another.
        ZombieAudioSource = gameObject.AddComponent<AudioSource>();
        PlayerAudioSource = gameObject.AddComponent<AudioSource>();
        WeaponAudioSource = gameObject.AddComponent<AudioSource>();
        DialogAudioSource = gameObject.AddComponent<AudioSource>();
        PowerupAudioSource = gameObject.AddComponent<AudioSource>();
        bgmAudioSource = gameObject.AddComponent<AudioSource>();
    }

    void Awake()
    {
        // Awake runs before any Start, so sound is enabled before this script's Start or the Start
        // methods of other scripts in the scene run.
        StaticVariables.shouldPlaySounds = true;
    }

    // Update is called once per frame
    private void Update()
    {
        #region Zombie Sounds
        // While this flag is false, requests in the five gated categories stay pending because
        // nothing resets them; they play once it turns true again.
        if (StaticVariables.shouldPlaySounds)
        {
            switch (zombieCurrState)
            {
                case ZombieSoundState.Idle:
                    break;

                case ZombieSoundState.Charging:
                    PlayZombieAudio(zombieSoundClips[0]);
                    break;

                case ZombieSoundState.Death:
                    PlayZombieAudio(zombieSoundClips[1]);
                    break;

                // Explode through Explode3 map to clips 2 to 5, so the order of the Inspector
                // array must match.
                case ZombieSoundState.Explode:
                    PlayZombieAudio(zombieSoundClips[2]);
                    break;

                case ZombieSoundState.Explode1:
                    PlayZombieAudio(zombieSoundClips[3]);
                    break;

                case ZombieSoundState.Explode2:
                    PlayZombieAudio(zombieSoundClips[4]);
                    break;

                case ZombieSoundState.Explode3:
                    PlayZombieAudio(zombieSoundClips[5]);
                    break;

                default:
                    break;
            }

            #endregion

            #region Player Sounds
            switch (playerCurrState)
            {
                case PlayerSoundState.GunFire:
                    PlayPlayerAudio(playerSoundClips[0]);
                    break;

                // Idle and Dead play nothing, and because no Play method runs, the field is left
                // unchanged.
                case PlayerSoundState.Idle:
                    break;

                case PlayerSoundState.Dead:
                    break;

                case PlayerSoundState.CoinPickup:
                    PlayPlayerAudio(playerSoundClips[4]);
                    break;

                case PlayerSoundState.Explosion:
                    PlayPlayerAudio(playerSoundClips[5]);
                    break;

                default:
                    break;
            }
            #endregion

            #region Weapon Sound
            switch (weaponCurrSoundState)
            {
                case WeaponSoundTypes.None:
                    break;

                case WeaponSoundTypes.Ak47:
                    PlayWeaponAudio(weaponSoundClips[0]);
                    break;

                case WeaponSoundTypes.Colt:
                    PlayWeaponAudio(weaponSoundClips[1]);
                    break;

                case WeaponSoundTypes.Crossbow:
                    PlayWeaponAudio(weaponSoundClips[2]);
                    break;

                case WeaponSoundTypes.DoubleBarrel:
                    PlayWeaponAudio(weaponSoundClips[3]);
                    break;

                case WeaponSoundTypes.Revolver:
                    PlayWeaponAudio(weaponSoundClips[4]);
                    break;

                case WeaponSoundTypes.RPG:
                    PlayWeaponAudio(weaponSoundClips[5]);
                    break;

                case WeaponSoundTypes.Shotgun:
                    PlayWeaponAudio(weaponSoundClips[6]);
                    break;
            }
            #endregion

            #region Dialog Sounds
            switch (dialogCurrState)
            {
                case DialogSoundTypes.None:
                    break;

                case DialogSoundTypes.Damage1:
                    PlayDialogAudio(dialogSoundClips[0]);
                    break;

                case DialogSoundTypes.Damage2:
                    PlayDialogAudio(dialogSoundClips[1]);
                    break;

                case DialogSoundTypes.ZombieHit1:
                    PlayDialogAudio(dialogSoundClips[2]);
                    break;

                case DialogSoundTypes.ZombieHit2:
                    PlayDialogAudio(dialogSoundClips[3]);
                    break;

                case DialogSoundTypes.GameStart:
                    PlayDialogAudio(dialogSoundClips[4]);
                    break;

                case DialogSoundTypes.ObstacleDeath1:
                    PlayDialogAudio(dialogSoundClips[5]);
                    break;

                case DialogSoundTypes.ObstacleDeath2:
                    PlayDialogAudio(dialogSoundClips[6]);
                    break;

                case DialogSoundTypes.ObstacleDeath3:
                    PlayDialogAudio(dialogSoundClips[7]);
                    break;

                case DialogSoundTypes.Swipe1:
                    PlayDialogAudio(dialogSoundClips[8]);
                    break;

                case DialogSoundTypes.Swipe2:
                    PlayDialogAudio(dialogSoundClips[9]);
                    break;

                case DialogSoundTypes.GameOver:
                    PlayDialogAudio(dialogSoundClips[10]);
                    break;
            }
            #endregion

            #region Powerup Sounds
            switch (powerupCurrState)
            {
                case PowerupSoundTypes.Health:
                    PlayPowerupAudio(powerupSoundClips[0]);
                    break;

                case PowerupSoundTypes.SpeedMoves:
                    PlayPowerupAudio(powerupSoundClips[1]);
                    break;

                // ContinueKey plays nothing, and with no Play call it is not reset to None here;
                // index 2 of powerupSoundClips is not used.
                case PowerupSoundTypes.ContinueKey:
                    break;

                case PowerupSoundTypes.BladesOfGlory:
                    PlayPowerupAudio(powerupSoundClips[3]);
                    break;

                case PowerupSoundTypes.SharkCage:
                    PlayPowerupAudio(powerupSoundClips[4]);
                    break;

            }
        }
        #endregion

        // Music runs even when shouldPlaySounds is false. Each state starts its track once per
        // latch, and bgmCurrState itself is never reset.
        switch (bgmCurrState)
        {
            case BGMSoundTypes.Opening:
                if (!bPlaySoundOnce)
                {
                    PlayBGMAudio(BGMs[0]);
                    bPlaySoundOnce = true;
                }
                break;

            case BGMSoundTypes.InGame:
                if(!bPlaySoundOnce)
                {
                    PlayBGMAudio(BGMs[1]);
                    bPlaySoundOnce = true;
                }
                break;

            case BGMSoundTypes.GameOver:
                if (!bPlaySoundOnce)
                {
                    PlayBGMAudio(BGMs[2]);
                    bPlaySoundOnce = true;
                }
                break;
        }
    }

    /// <summary>
    /// Sets the pitch of this GameObject's audio source to 3 and waits a quarter second. It then
    /// lowers the pitch once by 0.5 unless it is already 0.
    /// </summary>
    private IEnumerator DecreasePitch()
    {
        audio.pitch = 3.0f;
        yield return new WaitForSeconds(0.25f);
        if (audio.pitch != 0)
        {
            audio.pitch = audio.pitch - 0.5f;
        }
    }

    /// <summary>
    /// A zombie request is dropped while the previous zombie clip is still playing. The request
    /// field is still reset, so a dropped request does not play later.
    /// </summary>
    private void PlayZombieAudio(AudioClip clip)
    {
        ZombieAudioSource.clip = clip;
        ZombieAudioSource.loop = false;
        ZombieAudioSource.volume = 1.0f;
        ZombieAudioSource.playOnAwake = false;

        if (!ZombieAudioSource.isPlaying)
        {
            ZombieAudioSource.Play();
        }

        zombieCurrState = ZombieSoundState.Idle;
    }

    /// <summary>
    /// Player sounds always call Play, which restarts the source, so a new request cuts off the one
    /// playing.
    /// </summary>
    private void PlayPlayerAudio(AudioClip clip)
    {
        PlayerAudioSource.clip = clip;
        PlayerAudioSource.loop = false;
        PlayerAudioSource.volume = 1.0f;
        PlayerAudioSource.playOnAwake = false;
        PlayerAudioSource.Play();
        playerCurrState = PlayerSoundState.Idle;
    }

    /// <summary>
    /// As with player sounds, each weapon request restarts playback at once.
    /// </summary>
    private void PlayWeaponAudio(AudioClip clip)
    {
        WeaponAudioSource.clip = clip;
        WeaponAudioSource.loop = false;
        WeaponAudioSource.volume = 1.0f;
        WeaponAudioSource.playOnAwake = false;
        WeaponAudioSource.Play();
        weaponCurrSoundState = WeaponSoundTypes.None;
    }

    /// <summary>
    /// As with zombie sounds, a dialog line is skipped while another is playing, and the request is
    /// cleared either way.
    /// </summary>
    private void PlayDialogAudio(AudioClip clip)
    {
        DialogAudioSource.clip = clip;
        DialogAudioSource.loop = false;
        DialogAudioSource.volume = 1.0f;
        DialogAudioSource.playOnAwake = false;
        if (!DialogAudioSource.isPlaying)
        {
            DialogAudioSource.Play();
        }
        dialogCurrState = DialogSoundTypes.None;
    }

    /// <summary>
    /// Power-up sounds follow the same skip-if-playing rule as zombie and dialog sounds.
    /// </summary>
    private void PlayPowerupAudio(AudioClip clip)
    {
        PowerupAudioSource.clip = clip;
        PowerupAudioSource.loop = false;
        PowerupAudioSource.volume = 1.0f;
        PowerupAudioSource.playOnAwake = false;
        if (!PowerupAudioSource.isPlaying)
        {
            PowerupAudioSource.Play();
        }
        powerupCurrState = PowerupSoundTypes.None;
    }

    /// <summary>
    /// Music loops unless the clip's asset name is exactly "GameOverBGMFinal", which plays once.
    /// Volume is reset to full on every start.
    /// </summary>
    private void PlayBGMAudio(AudioClip clip)
    {
        bgmAudioSource.clip = clip;
        if(clip.name == "GameOverBGMFinal")
        {
            bgmAudioSource.loop = false;
        }
        else
        {
            bgmAudioSource.loop = true;
        }
        bgmAudioSource.volume = 1.0f;
        bgmAudioSource.playOnAwake = false;
        bgmAudioSource.Play();
    }
}
