/*
 * Moves the player one grid cell at a time to the left, right or down, and turns a move into a
 * digging strike when a block is in the way. Update reads the keyboard axes, and on-screen input
 * arrives through RightTouch, LeftTouch and DownTouch. Both paths share currentLerp as a step
 * timer, so a new move or strike is accepted only after the previous one has finished. Strikes
 * light bombs and wear down or break blocks, and after a block breaks the player moves into its
 * cell. Each downward step adds three seconds through GameManager.AddTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Duration of one step in seconds. currentLerp counts up to it, and every action needs
    /// currentLerp &gt;= speed, so it is also the input cooldown.
    /// </summary>
    private float speed = 0.15f;
    private float currentLerp;
    /// <summary>
    /// Cell the player is easing toward, always set as the current position plus or minus one unit
    /// on one axis.
    /// </summary>
    private Vector2 goPos = new Vector2(0, 0);
    private string vertical = "Vertical";
    private string horizontal = "Horizontal";
    public bool moveable = true;
    
    /// <summary>
    /// Once gmMng.multiplier reaches this value, any non-bomb block breaks with one hit whatever
    /// its healthValue.
    /// </summary>
    private int powerUpComboInt = 60; //Determines what combo you need to get to powerup your player

    [SerializeField]
    private LayerMask mask;
    /// <summary>
    /// Set every frame by CheckDirections when a Block-layer collider lies between the player and
    /// the right, left or below marker.
    /// </summary>
    private bool rightBlocked;
    private bool leftBlocked;
    private bool downBlocked;
    /// <summary>
    /// Side-layer walls beside the player block both sideways steps and sideways strikes; there is
    /// no matching check below.
    /// </summary>
    private bool leftSideBlock;
    private bool rightSideBlock;

    [SerializeField]
    private Transform right;
    [SerializeField]
    private Transform left;
    [SerializeField]
    private Transform below;

    private GameManager gmMng;
    private Animator anim;

    [SerializeField]
    private GameObject graphics;
    /// <summary>
    /// Block struck most recently; DestroyDelay removes whichever object this holds when its wait
    /// ends.
    /// </summary>
    private GameObject lastCube;

    [SerializeField]
    private AudioClip strikeSfx;

    [SerializeField]
    private ParticleSystem blockDestroyParticle;

    // Use this for initialization
    void Start ()
    {
        gmMng = (GameManager)FindObjectOfType(typeof(GameManager));
        anim = graphics.GetComponent<Animator>();
        // Starting goPos at the current position stops the first Update lerp from pulling the
        // player toward the origin.
        goPos = new Vector2(transform.position.x, transform.position.y);

    }

    /// <summary>
    /// Touch version of a right step or strike. Unlike the keyboard path it does not check
    /// moveable, and it does nothing while the player is dead.
    /// </summary>
    public void RightTouch()
    {
        if (currentLerp >= speed && !gmMng.playerDead && !rightSideBlock)
        {

            if (!rightBlocked)
            {
                goPos = new Vector2(transform.position.x + 1, transform.position.y);
                currentLerp = 0;
                graphics.transform.localScale = new Vector2(1, 1);
            }
            else //There are blocks to the right
            {
                // The linecast only shows that something is there, so a one-unit ray on the Block
                // layer fetches the object to strike.
                RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, 1, 1 << LayerMask.NameToLayer("Block"));

                GameObject cubeToTheRight = hit.collider.gameObject;

                graphics.transform.localScale = new Vector2(1, 1);
                anim.SetTrigger("AttackSide");

                CheckObj(cubeToTheRight);
                PlayStrikeSound();

                // Bombs are only lit by CheckObj; the player neither damages them nor moves.
                if (cubeToTheRight.name != "Bomb(Clone)")
                {
                    if (gmMng.multiplier < powerUpComboInt)
                    {
                        // Below the power-up combo, a block at health 1 breaks and the player
                        // follows into its cell, while higher health only loses one point, and the
                        // strike still costs a full step. For example, a block with healthValue 3
                        // goes 3 to 2, then 2 to 1, then breaks on the third strike.
                        if (cubeToTheRight.GetComponent<BlockScript>().healthValue == 1)
                        {
                            // speed - 0.1 is 0.05 seconds, and DelayMoveRight waits that long both
                            // to destroy the block and to start the move.
                            StartCoroutine("DelayMoveRight", speed - 0.1f);
                        }
                        else
                        {
                            cubeToTheRight.GetComponent<BlockScript>().healthValue--;
                            currentLerp = 0;
                        }
                    }
                    else //if on powerup kill it with one hit
                    {
                        StartCoroutine("DelayMoveRight", speed - 0.1f);
                    }
                }
                
                
            }
        }
    }

    /// <summary>
    /// Mirror of RightTouch for the left side, which flips the graphics with an x scale of -1.
    /// </summary>
    public void LeftTouch()
    {
        if (currentLerp >= speed && !gmMng.playerDead && !leftSideBlock)
        {
            

            if (!leftBlocked)
            {
                goPos = new Vector2(transform.position.x - 1, transform.position.y);
                currentLerp = 0;
                graphics.transform.localScale = new Vector2(-1, 1);
            }
            else //There are blocks to the left
            {
                RaycastHit2D hit = Physics2D.Raycast(transform.position, -transform.right, 1, 1 << LayerMask.NameToLayer("Block"));

                GameObject cubeToTheLeft = hit.collider.gameObject;

                graphics.transform.localScale = new Vector2(-1, 1);
                anim.SetTrigger("AttackSide");

                CheckObj(cubeToTheLeft);
                PlayStrikeSound();

                if (cubeToTheLeft.name != "Bomb(Clone)")
                {
                    if (gmMng.multiplier < powerUpComboInt)
                    {
                        if (cubeToTheLeft.GetComponent<BlockScript>().healthValue == 1)
                        {
                            StartCoroutine("DelayMoveLeft", speed - 0.1f);
                        }
                        else
                        {
                            cubeToTheLeft.GetComponent<BlockScript>().healthValue--;
                            currentLerp = 0;
                        }
                    }
                    else //if on powerup kill it with one hit
                    {
                        StartCoroutine("DelayMoveLeft", speed - 0.1f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Downward touch input. There is no Side check below, and a free downward step earns three
    /// seconds.
    /// </summary>
    public void DownTouch()
    {
        if (currentLerp >= speed && !gmMng.playerDead)
        {
            if (!downBlocked)
            {
                

                goPos = new Vector2(transform.position.x, transform.position.y - 1);
                currentLerp = 0;
                gmMng.AddTime(3.0f);
                
            }
            else //There are blocks below
            {
                RaycastHit2D hit = Physics2D.Raycast(transform.position, -transform.up, 1, 1 << LayerMask.NameToLayer("Block"));

                GameObject cubeToTheDown = hit.collider.gameObject;

               
                // Downward strikes reuse the side attack animation trigger.
                anim.SetTrigger("AttackSide");

                CheckObj(cubeToTheDown);
                PlayStrikeSound();

                if (cubeToTheDown.name != "Bomb(Clone)")
                {
                    if (gmMng.multiplier < powerUpComboInt)
                    {
                        if (cubeToTheDown.GetComponent<BlockScript>().healthValue == 1)
                        {
                            StartCoroutine("DelayMoveDown", speed - 0.1f);
                        }
                        else
                        {
                            cubeToTheDown.GetComponent<BlockScript>().healthValue--;
                            currentLerp = 0;
                        }
                    }
                    else // if on powerup kill it with one hit
                    {
                        StartCoroutine("DelayMoveDown", speed - 0.1f);
                    }
                }
            }
        }
    }

    // Update is called once per frame
    void Update ()
    {
        // Advances the step timer and clamps it, so fTime runs from 0 to exactly 1 over speed
        // seconds.
        currentLerp += Time.deltaTime;
        if (currentLerp > speed)
        {
            currentLerp = speed;
        }


        float fTime = currentLerp / speed;
        // The lerp starts from the current position each frame, which eases the step. With 0.05 s
        // frames, fTime is 1/3, 2/3 and then 1, so the player covers a third of the distance, then
        // two thirds of what is left, then lands exactly on goPos.
        transform.position = Vector2.Lerp(transform.position, goPos, fTime);

        // These keyboard moves use the blocked flags from the previous frame, because
        // CheckDirections runs after them.
        if (moveable)
        {
            // Each accepted move resets currentLerp to 0, so at most one of these three moves, and
            // no strike in SwingWeapon, can start in the same frame.
            if (Input.GetAxisRaw(horizontal) > 0.1f && currentLerp >= speed && !rightBlocked && !rightSideBlock)
            {
                goPos = new Vector2(transform.position.x + 1, transform.position.y);
                currentLerp = 0;
                graphics.transform.localScale = new Vector2(1, 1);
            }

            if (Input.GetAxisRaw(horizontal) < -0.1f && currentLerp >= speed && !leftBlocked && !leftSideBlock)
            {
                goPos = new Vector2(transform.position.x - 1, transform.position.y);
                currentLerp = 0;
                graphics.transform.localScale = new Vector2(-1, 1);
            }

            if (Input.GetAxisRaw(vertical) < -0.1f && currentLerp >= speed && !downBlocked)
            {
                goPos = new Vector2(transform.position.x, transform.position.y - 1);
                currentLerp = 0;
                gmMng.AddTime(3.0f);
            }

            // Refreshed before SwingWeapon, so strikes see the current neighbours.
            CheckDirections();


            SwingWeapon();
        }
        


    }

    /// <summary>
    /// Linecasts from the player's centre to each marker transform. The Block layer marks diggable
    /// neighbours and the Side layer marks side walls. Each flag is cleared and then set from its
    /// cast result.
    /// </summary>
    void CheckDirections()
    {
        rightBlocked = false;
        rightBlocked |= Physics2D.Linecast(transform.position, right.position, 1 << LayerMask.NameToLayer("Block"));

        leftBlocked = false;
        leftBlocked |= Physics2D.Linecast(transform.position, left.position, 1 << LayerMask.NameToLayer("Block"));

        downBlocked = false;
        downBlocked |= Physics2D.Linecast(transform.position, below.position, 1 << LayerMask.NameToLayer("Block"));

        leftSideBlock = false;
        leftSideBlock |= Physics2D.Linecast(transform.position, left.position, 1 << LayerMask.NameToLayer("Side"));

        rightSideBlock = false;
        rightSideBlock |= Physics2D.Linecast(transform.position, right.position, 1 << LayerMask.NameToLayer("Side"));


    }

    /// <summary>
    /// Keyboard counterpart of the blocked branches in the touch methods, so holding a direction
    /// into a block strikes it once per step time.
    /// </summary>
    void SwingWeapon()
    {
        if (Input.GetAxisRaw(horizontal) > 0.1f && currentLerp >= speed && rightBlocked && !rightSideBlock)
        {
            RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, 1, 1 << LayerMask.NameToLayer("Block"));
            
            GameObject cubeToTheRight = hit.collider.gameObject;

            graphics.transform.localScale = new Vector2(1, 1);
            anim.SetTrigger("AttackSide");

            CheckObj(cubeToTheRight);
            PlayStrikeSound();

            if(cubeToTheRight.name != "Bomb(Clone)")
            {
                if (gmMng.multiplier < powerUpComboInt)
                {
                    if (cubeToTheRight.GetComponent<BlockScript>().healthValue == 1)
                    {
                        StartCoroutine("DelayMoveRight", speed - 0.1f);
                    }
                    else
                    {
                        cubeToTheRight.GetComponent<BlockScript>().healthValue--;
                        currentLerp = 0;
                    }
                }
                else //if on powerup kill it with one hit
                {
                    StartCoroutine("DelayMoveRight", speed - 0.1f);
                }
            }
        }

        if (Input.GetAxisRaw(horizontal) < -0.1f && currentLerp >= speed && leftBlocked && !leftSideBlock)
        {
            RaycastHit2D hit = Physics2D.Raycast(transform.position, -transform.right, 1, 1 << LayerMask.NameToLayer("Block"));

            GameObject cubeToTheLeft = hit.collider.gameObject;

            graphics.transform.localScale = new Vector2(-1, 1);
            anim.SetTrigger("AttackSide");
            CheckObj(cubeToTheLeft);
            PlayStrikeSound();

            if (cubeToTheLeft.name != "Bomb(Clone)")
            {
                if (gmMng.multiplier < powerUpComboInt)
                {
                    if (cubeToTheLeft.GetComponent<BlockScript>().healthValue == 1)
                    {
                        StartCoroutine("DelayMoveLeft", speed - 0.1f);
                    }
                    else
                    {
                        cubeToTheLeft.GetComponent<BlockScript>().healthValue--;
                        currentLerp = 0;
                    }
                }
                else // if on powerup kill it with one hit
                {
                    StartCoroutine("DelayMoveLeft", speed - 0.1f);
                }
            }
        }

        if (Input.GetAxisRaw(vertical) < -0.1f && currentLerp >= speed && downBlocked)
        {
            RaycastHit2D hit = Physics2D.Raycast(transform.position, -transform.up, 1, 1 << LayerMask.NameToLayer("Block"));

            GameObject cubeToTheDown = hit.collider.gameObject;

            
            anim.SetTrigger("AttackSide");

            CheckObj(cubeToTheDown);
            PlayStrikeSound();

            if (cubeToTheDown.name != "Bomb(Clone)")
            {
                if (gmMng.multiplier < powerUpComboInt)
                {
                    if (cubeToTheDown.GetComponent<BlockScript>().healthValue == 1)
                    {
                        StartCoroutine("DelayMoveDown", speed - 0.1f);
                    }
                    else
                    {
                        cubeToTheDown.GetComponent<BlockScript>().healthValue--;
                        currentLerp = 0;
                    }
                }
                else // if on powerup kill it with one hit
                {
                    StartCoroutine("DelayMoveDown", speed - 0.1f);
                }
            }
        }
    }

    /// <summary>
    /// First step of every strike: it records the target for DestroyDelay, lights it if it is a
    /// bomb, and restarts the step timer so the strike uses up one step of cooldown.
    /// </summary>
    void CheckObj(GameObject cube)
    {
        lastCube = cube;

        

        if (cube.name == "Bomb(Clone)")
        {
            cube.GetComponent<BombScript>().LightBomb();
        }
        

        currentLerp = 0;
    }

    /// <summary>
    /// Because CheckObj reset currentLerp, no new strike can replace lastCube during this 0.05
    /// second wait, which is shorter than the 0.15 second step.
    /// </summary>
    IEnumerator DestroyDelay(float waitTime)
    {

        yield return new WaitForSeconds(waitTime);
        Instantiate(blockDestroyParticle, lastCube.transform.position, Quaternion.identity);
        DestroyObject(lastCube);
    }

    void DestroyObject(GameObject myObj)
    {
        Destroy(myObj);
    }

    /// <summary>
    /// Starts the block's removal and waits the same 0.05 seconds, then steps into the freed cell
    /// and adds three seconds, as any downward step does.
    /// </summary>
    IEnumerator DelayMoveDown(float waitTime)
    {
        StartCoroutine("DestroyDelay", speed - 0.1f);
        yield return new WaitForSeconds(waitTime);
        goPos = new Vector2(transform.position.x, transform.position.y - 1);
        currentLerp = 0;
        gmMng.AddTime(3.0f);
    }

    /// <summary>
    /// Right-hand counterpart of DelayMoveDown without the time bonus; DelayMoveLeft does the same
    /// toward the left.
    /// </summary>
    IEnumerator DelayMoveRight(float waitTime)
    {
        StartCoroutine("DestroyDelay", speed - 0.1f);
        yield return new WaitForSeconds(waitTime);
        goPos = new Vector2(transform.position.x + 1, transform.position.y);
        currentLerp = 0;
    }

    IEnumerator DelayMoveLeft(float waitTime)
    {
        StartCoroutine("DestroyDelay", speed - 0.1f);
        yield return new WaitForSeconds(waitTime);
        goPos = new Vector2(transform.position.x - 1, transform.position.y);
        currentLerp = 0;
    }

    void PlayStrikeSound()
    {
        // Plays only when audioVolume is 0, the value the audio settings use for sound on.
        if (GameControl.control.audioVolume == 0)
        {
            AudioSource.PlayClipAtPoint(strikeSfx, transform.position);
        }
    }
}
