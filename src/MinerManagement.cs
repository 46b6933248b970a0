/*
 * Runs the miner crew as a pool of 126 miner objects: three groups of 6 rows by 7 columns, with
 * one wall each. A coroutine rolls random mineral finds for every depth level and loads them into
 * the cargo. It also triggers pickup animations on visible miners. Awake must run first: it
 * publishes the instance, registers save and caches the reciprocal units. Start then loads saved
 * state, builds the groups, subscribes to the cargo full and unload events and starts mining. The
 * groups are moved to follow the camera, and digging stops and restarts with the cargo events.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MinerManagement :MonoBehaviour{
    /// <summary>
    /// Rows per group; group j starts at -DEPTHUNIT * j * 6, so the three groups cover 18
    /// consecutive rows.
    /// </summary>
    private const int groupDepthUnit = 6;
    private TableLevels levels;
    private ShopOfMiner shop = null;
    /// <summary>
    /// Number of active columns; only columns 0 to minerNum - 1 are active in each row.
    /// </summary>
    private int minerNum = 1;
    private float interval = 1.17f;
    /// <summary>
    /// Filled group by group, then row by row, then column by column. Row r (0..17 across all
    /// groups) and column c are at index r * 7 + c.
    /// </summary>
    private ArrayList minerList = new ArrayList(); 
    private ENUM.MinerId ID = ENUM.MinerId.BasicMiner;
    private Earth earth;
    private Cargo cargo;
    private bool digable = true;

    public Transform mainCam;
    public Sprite[] sprite_minerals;
    public GameObject miner_empty;
    public GameObject wall3000;
    public GameObject[] wall3000R = new GameObject[3];
    GameObject[] group_miner = new GameObject[3];
    private GameObject prefab_MinerAnimationBody;

    float delay = 0.1f;
    float div_depthUnit;
    float div_groupUnit;
    /// <summary>
    /// Camera depth in whole depth units, set by setMinerGroupPosition; mine() reads it as 0 until
    /// that method has run.
    /// </summary>
    int camdepth;
    float beforeTime,beforeTime2;

    static MinerManagement instance;
    public int getMinernumber()
    {
        return minerNum;
    }
    /// <summary>
    /// Writes digable as 1 or 0 because PlayerPrefs stores no booleans; Awake registers this as a
    /// save callback.
    /// </summary>
    public void save()
    {
        PlayerPrefs.SetInt("minerNum_Manager", minerNum);
        PlayerPrefs.SetInt("minerId_Manager", (int)ID);

        if (digable)
        {
            PlayerPrefs.SetInt("digable", 1);
        }
        else
        {
            PlayerPrefs.SetInt("digable", 0);
        }
    }
    void load()
    {
        // On a first run the field defaults (one basic miner, digging) are kept.
        if (FileManager.isFirst())
        {
            //first
            return;
        }
        minerNum = PlayerPrefs.GetInt("minerNum_Manager");
        ID = (ENUM.MinerId)PlayerPrefs.GetInt("minerId_Manager");

        if (PlayerPrefs.GetInt("digable") == 1)
        {
            digable = true;
        }
        else
        {
            digable = false;
        }
    }
    void Start()
    {
        earth = Earth.getInstance();
        shop = ShopOfMiner.getInstance();
        cargo = Cargo.getInstance();
        load();
        initMinerGroup();

        if (!digable)
        {
            minerDiggingStop();
        }

        Cargo.getInstance().addFullOfCapacityListner(OnCapacityMax);
        Cargo.getInstance().addUnloadOfCapacityListner(OnUnLoad);
        StartCoroutine("mine");
      

    }
    /// <summary>
    /// Instantiates group j's miners at local rows 1..6, then moves the whole group down by j
    /// groups. Columns at or beyond minerNum are created inactive so addMiner can switch them on
    /// later.
    /// </summary>
    public void initMinerGroup()
    {
        for (int j = 0; j < 3; j++)
        {
            group_miner[j] = new GameObject();
            GameObject WallObj = (GameObject)Instantiate(wall3000, new Vector3(interval * 7, 0, -1 * 0.8f), Quaternion.Euler(0, 0, 90));
            WallObj.transform.parent = group_miner[j].transform;
            wall3000R[j] = WallObj;
            for (int i = 1; i < 7; i++)
            {
                for (int k = 0; k < 7; k++)
                {
                    GameObject miner = (GameObject)Instantiate(miner_empty, new Vector3(0.7f + k * interval, -1 * i * ENUM.Unit.DEPTHUNIT - 0.63f, 1), Quaternion.identity);
                    miner.GetComponent<Miner>().setMiner(shop.getMinerPrefab(ID), shop.getMinerSpeed(ID), i, digable);
                    minerList.Add(miner);
                    if (k >= minerNum)
                    {
                        miner.SetActive(false);
                    }
                    miner.transform.parent = group_miner[j].transform;
                    group_miner[j].name = j.ToString();
                }
            }
            // Set after the children are parented, so the miners move with their group.
            group_miner[j].transform.position = new Vector3(0, -ENUM.Unit.DEPTHUNIT * j * groupDepthUnit, 0);

        }

    }
    public void setMinerGroupPosition(float cameraY)
    {
        // Multiplying by the cached reciprocal gives the depth in units, truncated to an int.
        camdepth = (int)(Mathf.Abs(cameraY) * div_depthUnit);
        if (camdepth < 6000)
        {
            wall3000R[0].SetActive(false);
            wall3000R[1].SetActive(false);
            wall3000R[2].SetActive(false);
        }
        else
        {
            wall3000R[0].SetActive(true);
            wall3000R[1].SetActive(true);
            wall3000R[2].SetActive(true);
        }

        // Near the surface the groups stay at fixed stacked positions and the cycling below is
        // skipped.
        if (cameraY > -27.0f)
            {
                group_miner[0].transform.position     = new Vector3(0, 0, 0);
                group_miner[1].transform.position     = new Vector3(0, -18, 0);
                group_miner[2].transform.position     = new Vector3(0, -36, 0);
                
                return;
            }
        // Group slot under the camera, in groups of 6 units. Group g always takes slots where slot
        // % 3 == g. For example, camdepth 25 gives slot 4, remainder 1: group 1 sits at slot 4,
        // group 2 at slot 5 and group 0 at slot 3. The groups leapfrog instead of being rebuilt.
        int groupDepth = (int)(camdepth * div_groupUnit);
        int groupDepthmod = groupDepth % 3;

        switch (groupDepthmod)
        {
            case 0:
                group_miner[0].transform.position = new Vector3(0, -1*groupDepth * ENUM.Unit.DEPTHUNIT * groupDepthUnit, 0);
                group_miner[1].transform.position = new Vector3(0, -1*(groupDepth+1) * ENUM.Unit.DEPTHUNIT * groupDepthUnit, 0);
                group_miner[2].transform.position = new Vector3(0, -1*(groupDepth-1) * ENUM.Unit.DEPTHUNIT * groupDepthUnit, 0);
                break;
            case 1:
                group_miner[0].transform.position = new Vector3(0, -1*(groupDepth-1) * ENUM.Unit.DEPTHUNIT * groupDepthUnit, 0);
                group_miner[1].transform.position = new Vector3(0, -1*groupDepth * ENUM.Unit.DEPTHUNIT * groupDepthUnit, 0);
                group_miner[2].transform.position = new Vector3(0, -1*(groupDepth + 1) * ENUM.Unit.DEPTHUNIT * groupDepthUnit, 0);
                break;
            case 2:
                group_miner[0].transform.position = new Vector3(0, -1*(groupDepth+1) * ENUM.Unit.DEPTHUNIT * groupDepthUnit, 0);
                group_miner[1].transform.position = new Vector3(0, -1*(groupDepth-1) * ENUM.Unit.DEPTHUNIT * groupDepthUnit, 0);
                group_miner[2].transform.position = new Vector3(0, -1*groupDepth * ENUM.Unit.DEPTHUNIT * groupDepthUnit, 0);
                break;
        }

    }

    /// <summary>
    /// After a 0.5 s start, each pass walks every depth level down to the current depth, capped at
    /// 3000. It then waits while the cargo is full, then waits delay seconds before the next pass.
    /// </summary>
    IEnumerator mine()
    {
        yield return new WaitForSeconds(0.5f);
        while (true)
        {
            int depth = earth.getdepth();
            if (depth > 3000)
                depth = 3000;

            for (int i = 0; i < depth; i++)
            {
                int workerrand = UnityEngine.Random.Range(0, 20);
                int rand1 = UnityEngine.Random.Range(0, 1000);
                int rand2 = UnityEngine.Random.Range(0, 1000);
                int rand3 = UnityEngine.Random.Range(0, 1000);
                int rand4 = UnityEngine.Random.Range(0, 1000);
                int rand5 = UnityEngine.Random.Range(0, 1000);
                // Range max is exclusive, so rand1 to rand5 fall in 0..999 and rand6 in 0..999999.
                int rand6 = UnityEngine.Random.Range(0, 1000000);

                int[] rands = {rand1, rand2, rand3,rand4,rand5,rand6 };

                // A level is worked only if the hired-miner score beats a 0..19 roll. For example,
                // 5 hired and a current miner of 1 give 6 + 1 - 1 = 6, so rolls 0 to 5 pass, a 6
                // in 20 chance.
                if ((int)(shop.getHiredMinerNumber()*1.3)+(int)shop.getCurMiner()-1 > workerrand) {
                    for (int j = 0; j < levels.getLength(i); j++)
                    {
                        // Entry j of level i is found when its roll is below the threshold in
                        // column 1. Entries 0 to 4 are out of 1000; entry 5 uses rand6, out of
                        // 1000000.
                        if (rands[j] < levels.getLevels(i, j, 1))
                        {
                            // For ids 13 and above, rand6 also picks a variant: above 100000
                            // (about 90%) the base id, above 1000 (about 9.9%) id + 1, otherwise
                            // (about 0.1%) id + 2.
                            if(levels.getLevels(i, j, 0) >= 13)
                            {
                                if(rand6 > 100000)
                                {
                                    cargo.loadMineral((ENUM.MineralId)levels.getLevels(i, j, 0));
                                }
                                else if(rand6 > 1000)
                                {
                                    cargo.loadMineral((ENUM.MineralId)(levels.getLevels(i, j, 0)+1));
                                }
                                else
                                {
                                    cargo.loadMineral((ENUM.MineralId)(levels.getLevels(i, j, 0) + 2));
                                }

                            }
                            else
                            {
                                cargo.loadMineral((ENUM.MineralId)levels.getLevels(i, j, 0));
                                // Only finds within 5 levels of the camera depth get an animation;
                                // variant minerals never do.
                                if (i > camdepth - 6 && i < camdepth + 6)
                                {
                                    if (earth.getdepth() > 6)
                                    {
                                        // Picks any of the 18 rows, and only an active column, so
                                        // the animated miner is visible.
                                        GameObject TempMiner = (GameObject)minerList[UnityEngine.Random.Range(0,18)*7 + UnityEngine.Random.Range(0, minerNum)];
                                        TempMiner.GetComponent<Miner>().mineralAnimation(sprite_minerals[levels.getLevels(i, j, 0)]);
                                    }
                                    else
                                    {
                                        // When the earth is 6 levels deep or less, the row is
                                        // limited to the rows already dug.
                                        GameObject TempMiner = (GameObject)minerList[UnityEngine.Random.Range(0, earth.getdepth())*7 + UnityEngine.Random.Range(0, minerNum)];
                                        TempMiner.GetComponent<Miner>().mineralAnimation(sprite_minerals[levels.getLevels(i, j, 0)]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            // Pauses mining while the cargo is full; OnUnLoad also restarts the miners once it
            // empties.
            while (cargo.getCurCapacity() == cargo.getMaxCapacity())
            {
                yield return null;
            }

            yield return new WaitForSeconds(delay);
        }
    }

    public ENUM.MinerId getCurMinerId()
    {
        return ID;
    }

    /// <summary>
    /// Cargo full-capacity listener: clears digable so that later miners and saves keep the stopped
    /// state.
    /// </summary>
    private void OnCapacityMax()
    {
        digable = false;
        minerDiggingStop();
    }
    /// <summary>
    /// Inactive miners are skipped; addMiner sets the dig state when it activates them.
    /// </summary>
    private void minerDiggingStop()
    {
        for(int i = 0; i < minerList.Count; i++)
        {
            GameObject obj = (GameObject)minerList[i];

            if (obj.activeSelf)
            {
                obj.GetComponent<Miner>().StopDig();
            }
        }
    }
    private void OnUnLoad()
    {
        digable = true;
        for (int i = 0; i < minerList.Count; i++)
        {
            GameObject obj = (GameObject)minerList[i];

            if (obj.activeSelf)
            {
                obj.GetComponent<Miner>().restartDig();
            }
        }
    }

    /// <summary>
    /// Activates column minerNum - 1 in all 18 rows and matches its dig state to digable.
    /// </summary>
    public void addMiner()
    {
        minerNum++;

        for(int i = 0; i < 18; i++) { 
            GameObject obj = (GameObject)minerList[i*7 + minerNum - 1];
            obj.SetActive(true);
            if (digable)
            {
                obj.GetComponent<Miner>().restartDig();
            }
            else
            {
                obj.GetComponent<Miner>().StopDig();
            }
        }
    }

    /// <summary>
    /// Unlike addMiner, this updates every miner in the pool, inactive ones included, so newly
    /// activated columns already use the new type.
    /// </summary>
    public void changeMiner(ENUM.MinerId id)
    {
        ID = id;
        for(int i = 0; i < minerList.Count; i++)
        {
            GameObject obj = (GameObject)minerList[i];
            obj.GetComponent<Miner>().setMiner(shop.getMinerPrefab(id), shop.getMinerSpeed(id), digable);
        }

    }


    /// <summary>
    /// Runs before Start, so the instance, the save hook, the level table and the reciprocals are
    /// ready when load and the coroutine need them.
    /// </summary>
    void Awake()
    {
        instance = this;
        FileManager.getInstance().addSaveFucns(save);
        levels = GetComponent<TableLevels>();

        div_depthUnit = 1.0f / ENUM.Unit.DEPTHUNIT;
        div_groupUnit = 1.0f / groupDepthUnit;
        
    }

    static public MinerManagement getInstance()
    {
        return instance;
    }

}
