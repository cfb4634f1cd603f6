/*
 * Pays out building income on timers and copies the four GlobalVar stocks into UI Text every
 * frame. Farm income starts once MousePoint sets CompleteBuildFarm, and town hall income starts
 * once it sets CompleteTH. Each pays out every coolDown seconds, scaled by FarmCount or THCount.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResourceManager : MonoBehaviour
{
    public Text eat;
    public Text wood;
    public Text iron;
    public Text Stone;

    public float timer;
    public float timerTH;

    public float coolDown;

    

    private void Update()
    {
        if(GlobalVar.CompleteBuildFarm == true)
        {
            if (timer > 0)
            {
                timer -= Time.deltaTime;
            }

            // The timer starts at its inspector value, so a value of 0 pays out on the very first
            // frame.
            if (timer <= 0)
            {
                // For example, with 2 farms each payout adds 100 food and 50 wood.
                GlobalVar.EatCount += 50*GlobalVar.FarmCount;
                GlobalVar.WoodCount += 25 * GlobalVar.FarmCount;
                timer = coolDown;

            }
        }
        if(GlobalVar.CompleteTH == true)
        {
            Debug.Log(GlobalVar.CompleteTH);
            // Town halls have their own timer, with the same coolDown as farms.
            if (timerTH > 0)
            {
                timerTH -= Time.deltaTime;
            }

            if (timerTH <= 0)
            {
                // For example, with 3 town halls each payout adds 150 iron and 75 stone.
                GlobalVar.IronCount += 50 * GlobalVar.THCount;
                GlobalVar.StoneCount += 25 * GlobalVar.THCount;
                timerTH = coolDown;

            }
        }
       
        
        
        eat.text = $"{GlobalVar.EatCount}";
        wood.text = $"{GlobalVar.WoodCount}";
        iron.text = $"{GlobalVar.IronCount}";
        Stone.text = $"{GlobalVar.StoneCount}";
    }
}
