/*
 * Bomb block that, once lit, blinks and then detonates into four explosion objects, one cell away
 * in each direction, each told to continue one more cell. When it spawns, it looks up its column
 * and turns into a plain block if three or more bombs are stacked there. Other code lights it
 * through LightBomb. The Flash coroutine then runs into PlantExplosions, which also shakes the
 * camera, raises the game multiplier by one, plays a random sound when sound is on and destroys
 * this bomb.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BombScript : MonoBehaviour
{
    /// <summary>
    /// Set on the first LightBomb call, so repeated strikes or overlapping explosions start only
    /// one flash sequence.
    /// </summary>
    private bool litUp;

    [SerializeField]
    private GameObject bombExplosionObject;

    [SerializeField]
    private AudioClip[] explodeSfx;

    [SerializeField]
    private GameObject block;

    [SerializeField]
    private ParticleSystem bombParticle;

    [SerializeField]
    private List<GameObject> bombsUpside = new List<GameObject>();

    // Use this for initialization
    void Start()
    {
        // Casts 2.2 units upward from the bomb's centre, reaching into the next two cells above,
        // and keeps every hit whose object carries the spawned bomb name.
        RaycastHit2D[] hits = Physics2D.RaycastAll(transform.position, transform.up, 2.2f);
        foreach (RaycastHit2D hit in hits)
        {
            if (hit.collider != null && hit.collider.name == "Bomb(Clone)")
            {
                bombsUpside.Add(hit.collider.gameObject);
            }
        }
        // With three or more such hits the bomb is swapped for the block prefab at the same
        // position, which caps how many bombs can stack.
        if (bombsUpside.Count >= 3)
        {
            Instantiate(block, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

    public void LightBomb()
    {
        if (!litUp)
        {
            // The 0.1 passed here is the length of each wait inside Flash.
            StartCoroutine("Flash", 0.1f);
            litUp = true;
        }
    }
    /// <summary>
    /// Blinks grey and white twice, then holds grey for two more waits; with 0.1 seconds per wait
    /// that is six waits, about 0.6 seconds, before the detonation.
    /// </summary>
    IEnumerator Flash(float waitTime)
    {
        for (int i = 0; i < 2; i++)
        {
            GetComponent<SpriteRenderer>().color = Color.grey;
            yield return new WaitForSeconds(waitTime);
            GetComponent<SpriteRenderer>().color = Color.white;
            yield return new WaitForSeconds(waitTime);
        }
        for(int i =0;i<2;i++)
        {
            GetComponent<SpriteRenderer>().color = Color.grey;
            yield return new WaitForSeconds(waitTime);
        }

        PlantExplosions();
    }

    void PlantExplosions()
    {
        //go right
        Vector2 goRight = new Vector2(transform.position.x + 1, transform.position.y);
        GameObject explosionRight = Instantiate(bombExplosionObject, goRight, Quaternion.identity);
        // Each side explosion gets one charge and a target one cell further out, so
        // ExplosionScript spawns its newBomb prefab there and the chain continues past the first
        // cell.
        explosionRight.GetComponent<ExplosionScript>().charges = 1;
        goRight.x += 1;
        explosionRight.GetComponent<ExplosionScript>().nextExplosionPos = goRight;


        //go left
        Vector2 goLeft = new Vector2(transform.position.x - 1, transform.position.y);
        GameObject explosionLeft = Instantiate(bombExplosionObject, goLeft, Quaternion.identity);
        explosionLeft.GetComponent<ExplosionScript>().charges = 1;
        goLeft.x -=  1;
        explosionLeft.GetComponent<ExplosionScript>().nextExplosionPos = goLeft;


        //go down
        Vector2 goDown = new Vector2(transform.position.x , transform.position.y - 1);
        GameObject explosionDown = Instantiate(bombExplosionObject, goDown, Quaternion.identity);
        explosionDown.GetComponent<ExplosionScript>().charges = 1;
        goDown.y -= 1;
        explosionDown.GetComponent<ExplosionScript>().nextExplosionPos = goDown;


        //go up
        Vector2 goUp = new Vector2(transform.position.x , transform.position.y + 1);
        GameObject explosionUp = Instantiate(bombExplosionObject, goUp, Quaternion.identity);
        explosionUp.GetComponent<ExplosionScript>().charges = 1;
        goUp.y += 1;
        explosionUp.GetComponent<ExplosionScript>().nextExplosionPos = goUp;


        CameraScript camScript = (CameraScript)FindObjectOfType(typeof(CameraScript));
        camScript.ShakeCamera();

        GameManager gmMng = (GameManager)FindObjectOfType(typeof(GameManager));
        gmMng.AddMultiplier(1);

        
        // audioVolume 0 means sound is on; Random.Range with int arguments excludes the upper
        // bound, so any index from 0 to Length - 1 can be picked.
        if(GameControl.control.audioVolume == 0)
        {
            int random = Random.Range(0, explodeSfx.Length);
            AudioSource.PlayClipAtPoint(explodeSfx[random], transform.position);
        }
        

        Instantiate(bombParticle, transform.position, Quaternion.identity);

        // The bomb is destroyed last, so transform.position is still valid for the sound and
        // particle placed above.
        Destroy(this.gameObject);
    }
}
