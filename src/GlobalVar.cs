/*
 * Holds static game state shared by every component: resource stocks, building counts, the
 * per-building placement flags (active, overlapping, complete) and the attack and spawn flags.
 * Because the fields are static, SceneManager.LoadScene does not reset them.
 */
using UnityEngine;

public class GlobalVar 
{

    public static int FarmCount = 0;
    public static int THCount = 0;

    public static int EatCount = 1000;
    public static int WoodCount= 1000;
    public static int IronCount= 1000;
    public static int StoneCount = 1000;
    /// <summary>
    /// ObjectCreator sets this flag when a farm ghost appears, and MousePoint clears it on
    /// placement or cancel. Bilding reacts to the cleared flag by finalizing the ghost.
    /// </summary>
    public static bool activeCreateBuildFarme = false;

    public static bool OnTrigerUnit = false;
    public static bool CompleteBuildFarm = false;

    public static bool OnTrigerTH = false;
    public static bool activeCreateTH = false;
    public static bool CompleteTH = false;

    public static bool OnTrigerBarak = false;
    public static bool activeCreateBarak = false;
    public static bool completeBarak = false;

    public static bool isAttak;
    public static bool isSpawn;


}
