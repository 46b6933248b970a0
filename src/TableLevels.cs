using UnityEngine;

/// <summary>
/// What the miners find at each depth row, read by MinerManagement.mine: up to five minerals per
/// row, each with its chance out of 1000. Must sit on MinerManagement's object.
/// </summary>
public class TableLevels : MonoBehaviour {

	private const int ROWS = 3000;

	/// <summary>
	/// [row, j, 0] is the row's j-th MineralId as int, [row, j, 1] its chance out of 1000.
	/// </summary>
	private int[,,] levels = new int[ROWS, 6, 2];
	private int[] length = new int[ROWS];

	/// <summary>
	/// Chance of a band's j-th mineral: the first listed is the commonest.
	/// </summary>
	private static readonly int[] CHANCES = {600, 300, 150, 60, 20};

	public int getLength(int row) {
		return length[row];
	}

	public int getLevels(int row, int j, int k) {
		return levels[row, j, k];
	}

	void Awake() {
		init_levels();
	}

	/// <summary>
	/// Bands follow mineralChestManager.getMaxMineralAsDepth: each adds the next mineral as the rarest
	/// and drops the commonest once five are listed. The families from 13 enter by their first id
	/// only (MinerManagement upgrades them by +1 and +2), one per hundred rows; Unobtainium, whose +1
	/// and +2 are no minerals, and Viberanum never. The sixth slot is left empty: it is rolled out of
	/// 1000000.
	/// </summary>
	private void init_levels() {
		setBand(0, 5, ENUM.MineralId.Coal, ENUM.MineralId.Copper);
		setBand(5, 15, ENUM.MineralId.Coal, ENUM.MineralId.Copper, ENUM.MineralId.Silver);
		setBand(15, 20, ENUM.MineralId.Coal, ENUM.MineralId.Copper, ENUM.MineralId.Silver, ENUM.MineralId.Gold);
		setBand(20, 30, ENUM.MineralId.Coal, ENUM.MineralId.Copper, ENUM.MineralId.Silver, ENUM.MineralId.Gold, ENUM.MineralId.Platinum);
		setBand(30, 34, ENUM.MineralId.Copper, ENUM.MineralId.Silver, ENUM.MineralId.Gold, ENUM.MineralId.Platinum, ENUM.MineralId.Diamond);
		setBand(34, 40, ENUM.MineralId.Silver, ENUM.MineralId.Gold, ENUM.MineralId.Platinum, ENUM.MineralId.Diamond, ENUM.MineralId.Tantalizer);
		setBand(40, 45, ENUM.MineralId.Gold, ENUM.MineralId.Platinum, ENUM.MineralId.Diamond, ENUM.MineralId.Tantalizer, ENUM.MineralId.FayaNite);
		setBand(45, 50, ENUM.MineralId.Platinum, ENUM.MineralId.Diamond, ENUM.MineralId.Tantalizer, ENUM.MineralId.FayaNite, ENUM.MineralId.BlackOpal);
		setBand(50, 55, ENUM.MineralId.Diamond, ENUM.MineralId.Tantalizer, ENUM.MineralId.FayaNite, ENUM.MineralId.BlackOpal, ENUM.MineralId.RubyDiamond);
		setBand(55, 60, ENUM.MineralId.Tantalizer, ENUM.MineralId.FayaNite, ENUM.MineralId.BlackOpal, ENUM.MineralId.RubyDiamond, ENUM.MineralId.Obsidian);
		setBand(60, 100, ENUM.MineralId.FayaNite, ENUM.MineralId.BlackOpal, ENUM.MineralId.RubyDiamond, ENUM.MineralId.Obsidian, ENUM.MineralId.Californium);
		setBand(100, 200, ENUM.MineralId.BlackOpal, ENUM.MineralId.RubyDiamond, ENUM.MineralId.Obsidian, ENUM.MineralId.Californium, ENUM.MineralId.Uranium238);
		setBand(200, 300, ENUM.MineralId.RubyDiamond, ENUM.MineralId.Obsidian, ENUM.MineralId.Californium, ENUM.MineralId.Uranium238, ENUM.MineralId.Plutonium1);
		setBand(300, 400, ENUM.MineralId.Obsidian, ENUM.MineralId.Californium, ENUM.MineralId.Uranium238, ENUM.MineralId.Plutonium1, ENUM.MineralId.Polonium1);
		setBand(400, ROWS, ENUM.MineralId.Californium, ENUM.MineralId.Uranium238, ENUM.MineralId.Plutonium1, ENUM.MineralId.Polonium1, ENUM.MineralId.Ainsitanium1);
	}

	/// <summary>
	/// Rows from fromRow up to, but not including, toRow give the listed minerals with CHANCES.
	/// </summary>
	private void setBand(int fromRow, int toRow, params ENUM.MineralId[] minerals) {
		for (int row = fromRow; row < toRow; row++) {
			length[row] = minerals.Length;
			for (int j = 0; j < minerals.Length; j++) {
				levels[row, j, 0] = (int)minerals[j];
				levels[row, j, 1] = CHANCES[j];
			}
		}
	}
}
