using UnityEngine;
using ENUM;

public class frame_mineralMainScreen : MonoBehaviour {

    public UILabel number;
    public UISprite sprite;

    MineralId id;
    Cargo cargo;
    /// <summary>
    /// Shows 0 until Update reads the cargo.
    /// </summary>
    public void setFrame(MineralId id)
    {
        sprite.spriteName = id.ToString();
        number.text = "0";

        this.id = id;

        
    }

	// Use this for initialization
	void Start () {
        cargo = Cargo.getInstance();
	
	}
	
	// Update is called once per frame
	void Update () {
        // Reads the amount every frame rather than on change.
        number.text = cargo.getMineralAmount(id).ToString();
	
	}
}
