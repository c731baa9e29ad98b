/*
 * Static game state shared by every script as plain flags, counters and settings, read and written
 * directly with no instance needed; Main does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Config : MonoBehaviour
{
    //variables:
    public static int TURNS;
    public static int CURRENT_R;
    public static bool GAME_IS_PAUSED;
    public static int LIFE_NUM;

    public static int HIGH_SCORE;
    public static int SCORE;

    public static float G_SPEED = 15;

    public static bool IS_JUMPING;
    public static bool IS_SLIDING;

    public static int OBS_APPEARANCE;
    /// <summary>
    /// Upper bound for OBS_APPEARANCE; PlaceControll raises it by one every 8 seconds until it
    /// reaches 16.
    /// </summary>
    public static int OBS_DIF = 5;

    public static int CRYSTAL_COUNT;

    public static float SOUND_VOLUME = 0.5f;

    public static bool HAS_MAGENT;

    public static bool GOLEM_IS_DEAD;

    public static bool MAIN_MENU_FINISHED;
    public static bool IS_TUTORIAL_FINISHED;

    //power ups
    public static bool canMagnet = true;
    public static bool canSpeedUp = true;
    public static bool canMulti = true;

    public static bool SUPER_SPEED;

    public static int MULTIPLIER;
    public static int METERS;

    //choosable
    public static bool IS_MUTE;
    /// <summary>
    /// Mirrors MouseControll.corner: it holds leftCorner, rightCorner or none while the player is
    /// inside a turn trigger.
    /// </summary>
    public static string corner = "none";

    public static bool IS_GAME_OVER;
    public static bool getOutOnTurn = true;


    public static bool isPressPlayNow;
	
	public void Main(){}
}
