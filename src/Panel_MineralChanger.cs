/*
 * Fills the exchange grid with one Frame_changer row per mineral id from 1 to 26, skipping
 * vibranium, and adds a divider for every odd id. Each frame it shows the cargo's vibranium count.
 */
using UnityEngine;

public class Panel_MineralChanger : MonoBehaviour {

    public GameObject prefab_Frame_Mineral;
    public GameObject prefab_SectionDivide;

    public UIGrid Grid_Mineral;
    public UIGrid Grid_Section;
    public UIWidget Contaner;

    private Cargo cargo;

    // Use this for initialization
    void Start()
    {

        for (int i = 1; i < 27; i++)
        {
            // Vibranium is what the rows spend, so it gets no row of its own.
            if (i == (int)ENUM.MineralId.Viberanum) //비브라늄
                continue;
            GameObject temp = NGUITools.AddChild(Grid_Mineral.gameObject, prefab_Frame_Mineral);
            temp.GetComponent<Frame_changer>().setMineral((ENUM.MineralId)i);

            if(i%2==1)
            NGUITools.AddChild(Grid_Section.gameObject,prefab_SectionDivide);
        }
        // The height reserves 26 cells even though one id is skipped.
        Contaner.height = (int)(Grid_Mineral.cellHeight * 26);
        Grid_Mineral.Reposition();
        Grid_Section.Reposition();
        cargo = Cargo.getInstance();
	

    }

    public void openMainPanel()
    {
        gameObject.SetActive(true);

    }

    public UILabel label_curVibranum;
    void Update()
    {
        label_curVibranum.text = cargo.getMineralAmount(ENUM.MineralId.Viberanum).ToString();
    }
	
}
