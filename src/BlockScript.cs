using UnityEngine;

public class BlockScript : MonoBehaviour {

    public int healthValue = 1;

    [SerializeField]
    private Sprite crackedImage;
    [SerializeField]
    private bool crackedIfHit;

    private SpriteRenderer sprRen;
	// Use this for initialization
	void Start () {
        sprRen = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// A block starting at health 2 shows its cracked sprite once the player's first hit lowers
		// it to 1.
		if(healthValue == 1 && crackedIfHit)
        {
            sprRen.sprite = crackedImage;
        }
	}

    
}
