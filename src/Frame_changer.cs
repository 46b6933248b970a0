/*
 * A row in the mineral exchange list. setMineral shows the mineral's name and icon and turns the
 * shop's exchange rate into a cost and a yield. change asks the shop to make the exchange using
 * the cargo cached in Start, so Start must run before change.
 */
using UnityEngine;
using ENUM;

public class Frame_changer : MonoBehaviour {

    MineralId id;
    public UILabel label_name;
    public UISprite sprite_main;
    public UILabel label_afChangedAmount;
    public UILabel label_neededVibranum;

    int viberanumNum;
    int changedNum;
    Cargo cargo;

    public void setMineral(MineralId id)
    {
        this.id = id;
        label_name.text = ShopOfCargo.getKoreaNameOfMineral(id);
        sprite_main.spriteName = id.ToString();

        float amountPerVibranum = ShopOfCargo.getInstance().getAmountOneVibranumToMineral(id);
        // Example: a rate of 3.7 gives a cost of 1 and a yield of 3, since the cast truncates. A
        // rate of 0.25 gives a cost of 4 for a yield of 1.
        if (amountPerVibranum < 1f)
        {
            // Below one mineral per unit, the cost is inverted; the 1.0001 guards against float
            // truncation dropping it by one.
            viberanumNum = (int)(1.0001f / amountPerVibranum);
            changedNum = 1;
        }
        else
        {
            viberanumNum = 1;
            changedNum = (int)amountPerVibranum;
        }

        label_afChangedAmount.text = changedNum.ToString();
        label_neededVibranum.text = viberanumNum.ToString();
    }

    public void change()
    {
        ShopOfCargo.getInstance().ChangeVibranumToMineral(cargo, id);
    }

	void Start () {
        cargo = Cargo.getInstance();
	}
}
