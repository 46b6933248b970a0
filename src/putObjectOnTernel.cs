/*
 * Places an object on the tunnel grid: lane is clamped to 1..maxHire and sets x in 1.12 steps from
 * 0.5 (lane 3 gives 2.74), while depth sets y.
 */
using UnityEngine;

public class putObjectOnTernel : Singleton<putObjectOnTernel>
{
    float interval = 1.12f;   // 1칸의 길이 (5.6/5)(5.6내부길이 )

    public void PutObjOnTernel(GameObject obj, int depth, int lane)
    {
        if (lane < 1) { lane = 1; }
        if (lane > ShopOfMiner.maxHire) { lane = ShopOfMiner.maxHire; }

        obj.transform.position = new Vector3(0.5f + (lane - 1) * interval, -1 * depth * ENUM.Unit.DEPTHUNIT - 0.75f, -4f);
    }
}
