/*
 * Spawns money chests and gold chests at random along the mined depth range and keeps track of
 * which ones still exist. A coroutine started in Start walks depths from 25 up to the current
 * Earth depth, capped at 3000, and rolls a spawn at each; chest positions use a random hired-miner
 * column from ShopOfMiner. Money chests are kept in an array indexed by depth, gold chests in a
 * linked list whose nodes the chests hold, and each Chest reports its own removal back here.
 * Reward rolls for ChestGui also live here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChestManager : MonoBehaviour {
	
	

	Earth earth;
	
	public GameObject Chest_prefab;
	private float interval = 1.12f;
	
	public GameObject prefab_goldChest;
	
	public LinkedList<int> goldchestList = new LinkedList<int>();
	
	public Chest[] chestList = new Chest[10000];
	
	
	ShopOfMiner minerShop;
	public bool isreward_afterGameStart;
	public bool isreward_afterGameStart2;
	
	static ChestManager instance;
	
	
	
	// Use this for initialization
	void Start () {
		earth = Earth.getInstance();
		minerShop = ShopOfMiner.getInstance();
		StartCoroutine("PutChestLoop");
		
	}
	
	void PutChest(int depth)
	{
		int hiredMiner = Random.Range(0, minerShop.getHiredMinerNumber());
		
		GameObject obj = (GameObject)Instantiate(Chest_prefab, new Vector3(1.15f+hiredMiner*interval, (-1)*depth*ENUM.Unit.DEPTHUNIT - 0.55f, -4), Quaternion.identity);
		obj.GetComponent<Chest>().depth = depth;
		chestList[depth] = obj.GetComponent<Chest>();
	}
	
	public void disappearChestNotify(int depth){
		chestList[depth] = null;
	}
	
	public Chest getChestInDepth(int depth){
		return chestList[depth];
	}
	
	
	

	
	
	
	
	void PutGoldChest(int depth)
	{
		int hiredMiner = Random.Range(0, minerShop.getHiredMinerNumber());
		
		GameObject obj = (GameObject)Instantiate(prefab_goldChest, new Vector3(1.15f+hiredMiner*interval, (-1)*depth*ENUM.Unit.DEPTHUNIT - 0.55f, -4), Quaternion.identity);
		obj.GetComponent<Chest>().depth = depth;
		LinkedListNode<int> node = new LinkedListNode<int>(depth);
		goldchestList.AddFirst(node);
		obj.GetComponent<Chest>().node =node;
	}
	
	public int getExistGoldchestDepth(){
		if(goldchestList.Count == 0)
			return -1;

		return goldchestList.First.Value;
	}
	
	
	public void disappearGoldchestNotify(LinkedListNode<int> node){
		goldchestList.Remove(node);
	}
	
	public ulong reward(int depth){
		
		if(depth < 25)
			return 0;
		
		isreward_afterGameStart = true;
		int notReward = Random.Range(0, 6);
		if(notReward == 1) return 0;
			
		// Example at depth 25: the range runs from 6250 up to about 8960, and the integer division
		// and multiplication round down to 6000, 7000 or 8000.
		return (ulong)((Random.Range(250*depth , (int)((0.1f *((depth+7)*(depth+7)-24*24)*200)))/1000)*1000);
		
		
	}
	
	public ulong rewardVibranum(int depth){
		
		isreward_afterGameStart2 = true;
		
			if(depth < 50)
			return (ulong)Random.Range(1,3);
		if(depth< 60)
			return (ulong)Random.Range(1,7);
		if(depth<70)
			return (ulong)Random.Range(1,9);
		if(depth<100)
			return (ulong)Random.Range(1,12);
		return (ulong)Random.Range(1,15);
	}
	
	
	
	IEnumerator PutChestLoop()
	{
		yield return new WaitForSeconds(1);
		while(true){

			int dep = earth.getdepth();
			if(dep>3000)
				dep=3000;
			for(int i =25; i< dep; i++){
				int rand = Random.Range(0,110);
				if(rand == 50 && i>34)
				{
					PutGoldChest(i);
				}
				if(rand<13){
					PutChest(i);	
				}
			
				// Each step waits 60/(depth-24) seconds, so one pass over all depths lasts about a
				// minute; at depth 124 that is 100 steps of 0.6 seconds.
				yield return new WaitForSeconds(60f/(earth.getdepth()-24));
				
			}
			yield return new WaitForSeconds(2);
			
		}
	}
	
	void Awake () {
		instance = this;
	}
	
	public static ChestManager getInstance(){
		return instance;
	}
}
