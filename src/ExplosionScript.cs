/*
 * A single explosion cell: it pulses its scale for 0.1 seconds, spawns the newBomb prefab at
 * nextExplosionPos if it has charges, and removes itself 0.1 seconds later. While it exists, its
 * trigger kills the player, lights bombs and destroys objects tagged as destroyable. The code that
 * instantiates it sets charges and nextExplosionPos right after Instantiate, before its Start
 * runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExplosionScript : MonoBehaviour
{

    public int charges;

    public Vector2 nextExplosionPos;
    private bool started;

    [SerializeField]
    private GameObject newBomb;

    // Use this for initialization
    void Start()
    {
        if(!started)
        {
            StartCoroutine("Explode", 0.05f);
            started = true;
        }
    }

    IEnumerator Explode(float waitTime)
    {
        for (int i = 0; i < 1; i++)
        {

            gameObject.transform.localScale = new Vector2(.7f, .7f);
            yield return new WaitForSeconds(waitTime);
            gameObject.transform.localScale = new Vector2(1f, 1f);
            yield return new WaitForSeconds(waitTime);
        }
        NextExplosion();

    }

    void NextExplosion()
    {
        // Zero charges, the default, ends the chain at this cell.
        if (charges > 0)
        {
            Instantiate(newBomb, nextExplosionPos, Quaternion.identity);
        }

        StartCoroutine("DelayRemoval", 0.1f);
        

    }

    IEnumerator DelayRemoval(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Destroy(this.gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {

            GameManager gmMng = (GameManager)FindObjectOfType(typeof(GameManager));

            // Flags the death on GameManager before destroying the player, so PlayerController's
            // playerDead checks stop further touch input.
            gmMng.playerDead = true;
            Destroy(other.gameObject);
        }

        if (other.CompareTag("Bomb"))
        {
            // Bombs guard themselves with litUp, so an explosion reaching a bomb that is already
            // lit does nothing extra.
            other.GetComponent<BombScript>().LightBomb();
        }

        if (other.CompareTag("DestroyableByExplosion"))
        {
            Destroy(other.gameObject);

        }

    }
}
