/*
 * Spawns timed mineral chests along the tunnel below depth 20 from a pool of 100 objects. Every
 * second putChestLoop rolls, for each depth level from 21 up to the current depth, whether a chest
 * appears there. For each chest it picks a lane among the hired miners, fills in a mineral and
 * amount, places it with putObjectOnTernel and starts a 30-second disappear coroutine. A chest
 * returns to the pool when that coroutine ends or when it is clicked; on a click the coroutine is
 * stopped and the pop-up GUI shows the contents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mineralChestManager : Singleton<mineralChestManager> {
    public GameObject prefab_MineralChest;

    public Queue<GameObject> queue_chest = new Queue<GameObject>();

    // The pending disappear coroutine of each chest out of the pool, stopped when it is clicked.
    private Dictionary<GameObject, Coroutine> disapears = new Dictionary<GameObject, Coroutine>();

    private void Awake() {
        // Every chest is created up front with the click callback wired, so the loop below only
        // dequeues and never instantiates; when the queue is empty, a successful roll simply
        // spawns nothing.
        for (int i = 0; i < 100; i++) {
            GameObject temp = (GameObject)Instantiate(prefab_MineralChest, Vector3.zero, Quaternion.identity);
            temp.SetActive(false);
            temp.GetComponent<mineralChest>().OnChestClickedListener = ChestClicked;
            queue_chest.Enqueue(temp);
        }
    }

    private void Start() {
        StartCoroutine("putChestLoop");
    }

    private IEnumerator putChestLoop() {
        while (true) {
            if (Earth.getInstance().getdepth() > 20) {
                var curMiner = (int)ShopOfMiner.getInstance().getCurMiner();
                var curMinerNumber = ShopOfMiner.getInstance().getHiredMinerNumber();

                for (int i = 21; i < Earth.getInstance().getdepth(); i++) {
                    // Range with ints excludes the maximum, so the tests pass with chances
                    // curMiner/60 and curMinerNumber/90; e.g. miner 6 and 9 hired miners give 10%
                    // times 10%, or 1% per depth level per second.
                    if (UnityEngine.Random.Range(0, 60) < curMiner && UnityEngine.Random.Range(0, 90) < curMinerNumber) {
                        // Lane from 1 to curMinerNumber inclusive, one lane per hired miner.
                        int lane = UnityEngine.Random.Range(1, curMinerNumber + 1);
                        if (queue_chest.Count > 0) {
                            var chestObj = queue_chest.Dequeue();
                            chestObj.SetActive(true);
                            var chest = chestObj.GetComponent<mineralChest>();
                            int amount = 0;
                            ENUM.MineralId mineralKind = ENUM.MineralId.Coal;
                            // A 1 in 100 case gives 30% of a mineral that is short for an unlocked
                            // part; e.g. a need of 500 gives 150, and the Coal fallback of 1 gives
                            // 0.
                            if (UnityEngine.Random.Range(0, 100) == 1) {
                                var mineral = getNeedMineral();
                                mineralKind = mineral.id;
                                amount = (int)(mineral.amount * 0.3f);
                            } else {
                                var maxmineral = getMaxMineralAsDepth(i);
                                // Otherwise the amount shrinks with the cube of the mineral id: at
                                // depth 25 a roll of 400 gives 10000, and an id of 3 gives 10000 /
                                // 27 = 370.
                                var maxAmount = UnityEngine.Random.Range(300, 600) * i;
                                mineralKind = (ENUM.MineralId)UnityEngine.Random.Range(1, (int)maxmineral + 1);
                                amount = maxAmount / ((int)mineralKind * (int)mineralKind * (int)mineralKind);
                                // One roll in five empties the chest after its kind is chosen.
                                if (UnityEngine.Random.Range(0, 5) == 1) {
                                    amount = 0;
                                }
                            }
                            Debug.Log("!!!!!!!!!!!!!!!!!  " + i);
                            chest.setProperty(mineralKind, amount);

                            // The indexer overwrites the entry of a reused chest, so the
                            // dictionary holds at most one coroutine per pooled object, and
                            // ChestClicked finds an entry for every chest placed here.
                            disapears[chestObj] = StartCoroutine("disapearChest", chestObj);
                            Singleton<putObjectOnTernel>.Instance.PutObjOnTernel(chestObj, i, lane);
                        }
                    }
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }

    private ENUM.MineralId getMaxMineralAsDepth(int depth) {
        // Since putChestLoop only passes depths of 21 and more, the lowest result it can get is
        // Platinum, for depths 21 to 29.
        if (depth < 5) { return ENUM.MineralId.Copper; } else if (depth < 15) { return ENUM.MineralId.Silver; } else if (depth < 20) { return ENUM.MineralId.Gold; } else if (depth < 30) { return ENUM.MineralId.Platinum; } else if (depth < 34) { return ENUM.MineralId.Diamond; } else if (depth < 40) { return ENUM.MineralId.Coltan; } else if (depth < 45) { return ENUM.MineralId.Painite; } else if (depth < 50) { return ENUM.MineralId.BlackOpal; } else if (depth < 55) { return ENUM.MineralId.RedDiamond; } else if (depth < 60) { return ENUM.MineralId.Obsidian; } else { return ENUM.MineralId.Californium; }
    }

    private IEnumerator disapearChest(object chest) {
        var obj = (GameObject)chest;
        // After 30 seconds without a click, the chest is hidden and returned to the pool.
        yield return new WaitForSeconds(30f);
        obj.SetActive(false);
        queue_chest.Enqueue(obj);
    }

    /// <summary>
    /// Reads the values before deactivating and returning the chest to the pool, and stops its
    /// disappear coroutine so that the chest goes back only once.
    /// </summary>
    public void ChestClicked(mineralChest clickedChest) {
        StopCoroutine(disapears[clickedChest.gameObject]);
        Singleton<mineralChestGUI>.Instance.Show(clickedChest.MINERAL_id, clickedChest.MineralAmount);
        clickedChest.gameObject.SetActive(false);
        queue_chest.Enqueue(clickedChest.gameObject);
    }

    private needmineral getNeedMineral() {
        var maxMineral = ENUM.MineralId.Coal;
        var maxamount = 0;

        // Scans unlocked drills, then engines, then fans, over mineral ids 1 to 26. It returns the
        // first positive craft cost that Cargo cannot cover, with the full cost rather than the
        // shortfall.
        for (int i = 0; i < 3; i++) {   //드릴, 엔진, 부품
            if (i == 0) {  //드릴
                for (int drillindex = 0; drillindex < 19; drillindex++) {  //구매한 드릴들
                    if (ShopOfDrill.getInstance().getDrillPurchaseState((ENUM.DrillId)drillindex) == ENUM.StateOfPurchase.Unlock) {  //구매한 드릴에 대해
                        for (int mineralindex = 1; mineralindex < 27; mineralindex++) {  //광물들 중에서
                            int amount = (int)ShopOfDrill.TABLE_CRAFT_DRILL[drillindex, mineralindex];
                            if (amount > 0) {
                                if ((int)Cargo.getInstance().getMineralAmount((ENUM.MineralId)mineralindex) < amount) {
                                    return new needmineral((ENUM.MineralId)mineralindex, amount);
                                }
                            }
                        }
                    }
                }

                for (int engineindex = 0; engineindex < 18; engineindex++) {
                    if (ShopOfDrill.getInstance().getEnginePurchaseState((ENUM.EngineId)engineindex) == ENUM.StateOfPurchase.Unlock) {
                        for (int mineralindex = 1; mineralindex < 27; mineralindex++) {  //광물들 중에서
                            int amount = (int)ShopOfDrill.TABLE_CRAFT_ENGINE[engineindex, mineralindex];
                            if (amount > 0) {
                                if ((int)Cargo.getInstance().getMineralAmount((ENUM.MineralId)mineralindex) < amount) {
                                    return new needmineral((ENUM.MineralId)mineralindex, amount);
                                }
                            }
                        }
                    }
                }

                for (int fanindex = 0; fanindex < 19; fanindex++) {
                    if (ShopOfDrill.getInstance().getFanPurchaseState((ENUM.FanId)fanindex) == ENUM.StateOfPurchase.Unlock) {
                        for (int mineralindex = 1; mineralindex < 27; mineralindex++) {  //광물들 중에서
                            int amount = (int)ShopOfDrill.TABLE_CRAFT_FAN[fanindex, mineralindex];
                            if (amount > 0) {
                                if ((int)Cargo.getInstance().getMineralAmount((ENUM.MineralId)mineralindex) < amount) {
                                    return new needmineral((ENUM.MineralId)mineralindex, amount);
                                }
                            }
                        }
                    }
                }
            }
        }
        // With nothing short, Coal with amount 1 is returned.
        return new needmineral(ENUM.MineralId.Coal, 1);
    }

    /// <summary>
    /// Pairs a mineral id with the amount a craft table asks for.
    /// </summary>
    private class needmineral {
        public ENUM.MineralId id;
        public int amount;

        public needmineral(ENUM.MineralId _id, int _amount) {
            id = _id;
            amount = _amount;
        }
    }
}
