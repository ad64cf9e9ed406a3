/*
 * Static table of fixed world positions, filled by AddRandomPosMsgs; until that runs, every slot
 * reads (0, 0, 0).
 */
using UnityEngine;

public static class AIFindRandomPosMsg
{
     /// <summary>
     /// Thirty slots, but only indices 0–19 are set, so 20–29 stay (0, 0, 0) even after filling.
     /// </summary>
     public static Vector3 []RandomPosMsgs=new Vector3 [30];
    
     public static void AddRandomPosMsgs()
     {
         // Entries come in groups of five that share a height: 0–4 at y 1.4, 5–9 at 4.85, 10–14 at
         // 9.05 and 15–19 at 1.3.
         RandomPosMsgs[0] = new Vector3(9f, 1.4f, 4);
         RandomPosMsgs[1] = new Vector3(-8f,1.4f,4f);
         RandomPosMsgs[2] = new Vector3(-8.6f, 1.4f,0f);
         RandomPosMsgs[3] = new Vector3(-3f, 1.4f, -4);
         RandomPosMsgs[4] = new Vector3(3f, 1.4f, -5);
         RandomPosMsgs[5] = new Vector3(-8f, 4.85f, -5);
         RandomPosMsgs[6] = new Vector3(-5, 4.85f, 4);
         RandomPosMsgs[7] = new Vector3(2f, 4.85f,4f);
         RandomPosMsgs[8] = new Vector3(8f, 4.85f, 0f);
         RandomPosMsgs[9] = new Vector3(-5, 4.85f, 0f);
         RandomPosMsgs[10] = new Vector3(-8f, 9.05f, -4);
         RandomPosMsgs[11] = new Vector3(8f, 9.05f, 4f);
         RandomPosMsgs[12] = new Vector3(8.8f, 9.05f,-5);
         RandomPosMsgs[13] = new Vector3(2f,9.05f,-5);
         RandomPosMsgs[14] = new Vector3(0f, 9.05f,3f);
         RandomPosMsgs[15] = new Vector3(-16, 1.3f, -2f);
         RandomPosMsgs[16] = new Vector3(-30, 1.3f,-30f);
         RandomPosMsgs[17] = new Vector3(34f, 1.3f, -30);
         RandomPosMsgs[18] = new Vector3(37, 1.3f, -10);
         RandomPosMsgs[19] = new Vector3(0, 1.3f, -14);
     }
    
}
