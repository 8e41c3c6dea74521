/*
 * Scores debris that the player carries into the dumpster, and drives the on-screen feedback for
 * it. Unity calls OnCollisionEnter2D. Held debris, powerups and enemies that touch the dumpster
 * are removed, shrink the DebrisHolder collider by their own radius and bring up a randomly chosen
 * floating word. Held debris also updates the GameManager counters, plays the dump sound and
 * restarts the Combo coroutine. Combo's running count, PointCombo, sets the points added and picks
 * which combo number and special word appear. Each visual is a coroutine that instantiates a
 * prefab, animates it frame by frame and destroys it, and these coroutines share the location,
 * spawnLocation and spawnComboWord fields.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Dumpster : MonoBehaviour
{
    /// <summary>
    /// Position of whatever last collided with the dumpster. It is set on every collision, and
    /// SpawnComboNumber later reads it as the combo counter's first position.
    /// </summary>
    private Vector2 location;
    private Vector2 dumpsterLocation;
    /// <summary>
    /// Number of the dump about to be scored in the current run: 1 for the first dump, 2 for the
    /// second, and so on. Combo increments it and sets it back to 1 when its 2-second wait
    /// completes.
    /// </summary>
    private int PointCombo = 1;
    public GameObject PlayerObject;
    public float DefaultSpeed;
    public GameObject GameManager;
    /// <summary>
    /// Prefabs for the eleven ordinary floating words; SpawnActionWord picks one of them with equal
    /// odds.
    /// </summary>
    public GameObject Actionword1;
    public GameObject Actionword2;
    public GameObject Actionword3;
    public GameObject Actionword4;
    public GameObject Actionword5;
    public GameObject Actionword6;
    public GameObject Actionword7;
    public GameObject Actionword8;
    public GameObject Actionword9;
    public GameObject Actionword10;
    public GameObject Actionword11;
    /// <summary>
    /// Prefabs for words shown at fixed points in a combo: on the 3rd, 6th and 9th consecutive
    /// dump.
    /// </summary>
    public GameObject Actionwordspecial1;
    public GameObject Actionwordspecial2;
    public GameObject Actionwordspecial3;
    /// <summary>
    /// Prefabs for the combo counter. ComboN appears on the Nth consecutive dump, and Combo10
    /// appears on every dump from the 10th on.
    /// </summary>
    public GameObject Combo2;
    public GameObject Combo3;
    public GameObject Combo4;
    public GameObject Combo5;
    public GameObject Combo6;
    public GameObject Combo7;
    public GameObject Combo8;
    public GameObject Combo9;
    public GameObject Combo10;
    // Sound effects
    public AudioClip DumpSound;
    /// <summary>
    /// Shared by all action-word coroutines. Each one overwrites it just before its own
    /// Instantiate, so it only holds the most recent spawn point.
    /// </summary>
    private Vector2 spawnLocation;
    private GameObject player;
    /// <summary>
    /// The combo counter currently on screen. SpawnComboNumber destroys it before creating the next
    /// one, so only one counter shows at a time.
    /// </summary>
    private GameObject spawnComboWord;
    private AudioSource audioSource;
    /// <summary>
    /// Seconds a combo counter lives; SpawnComboNumber also derives its fade speed from this value.
    /// </summary>
    private float comboEndTime = 3.0f;

    // Start is called before the first frame update
    void Start()
    {
        // GetComponentInParent searches this object first and then its parents. PlayDumpingSound
        // needs the source found here, with a clip assigned, to make any sound.
        audioSource = GetComponentInParent<AudioSource>();
        dumpsterLocation = transform.position;
    }

    //Dumpster collides with inventory-debris, collecting it and spawning randomized actionword
    void OnCollisionEnter2D(Collision2D collidedWith)
    {
        // Recorded before the tag checks, so even a collision that is ignored moves the point
        // where the next combo counter appears.
        location = collidedWith.transform.position;
        if (collidedWith.gameObject.tag == "Debris")
        {
            //Check if debris is held by player
            var debris = collidedWith.gameObject.GetComponent<Debris>();
            // Debris that is lying loose, or that has no Debris component, bounces off without
            // being counted.
            if (debris != null && debris.IsHeldByPlayer())
            {
                PlayDumpingSound();
                SpawnActionWord(location);
                // Each dumped piece lowers both GameManager counters and the static DebrisHolder
                // count by one.
                GameManager.GetComponent<GameManager>().DebrisToCollect--;
                GameManager.GetComponent<GameManager>().debrisExistNum--;
                DebrisHolder.DecrementDebrisCount();
                // Shrinks the holder's collider by this item's own CircleCollider2D radius, so
                // every item that reaches here must carry that component.
                DebrisHolder.AddCircleColliderRadiusBy(
                    -collidedWith.gameObject.GetComponent<CircleCollider2D>().radius);
                // Stopping by name works only because Combo is also started by name. Stopping and
                // then restarting cancels the pending 2-second reset, so PointCombo keeps climbing
                // while dumps arrive less than 2 s apart. Combo runs up to its first yield inside
                // StartCoroutine, so the score is added before the debris is destroyed.
                StopCoroutine("Combo");
                StartCoroutine("Combo");
                Destroy(collidedWith.gameObject);
            }
        }
        else if (collidedWith.gameObject.tag == "Powerup")
        {
            // Powerups and enemies are taken without a held check, sound, score or combo change.
            // They only produce a word and shrink the holder's collider.
            SpawnActionWord(location);
            DebrisHolder.AddCircleColliderRadiusBy(-collidedWith.gameObject.GetComponent<CircleCollider2D>().radius);
            var powerup = collidedWith.gameObject.GetComponent<Powerup>();
            powerup.DeactivatePowerup();
            Destroy(collidedWith.gameObject);
        }
        else if (collidedWith.gameObject.tag == "Enemy")
        {
            SpawnActionWord(location);
            DebrisHolder.AddCircleColliderRadiusBy(-collidedWith.gameObject.GetComponent<CircleCollider2D>().radius);
            Destroy(collidedWith.gameObject);
        }
    }

    //Spawn a randomly selected actionword from the available spawned locations
    void SpawnActionWord(Vector2 location)
    {
        // Random.Range with int arguments excludes the maximum, so this returns 1 through 11, one
        // value per ordinary word.
        int RandomNumber = Random.Range(1, 12);
        // Each case starts its coroutine by name. Renaming a SpawnActionWordN method therefore
        // breaks its case at runtime rather than at compile time.
        switch (RandomNumber)
        {
            case 1:
                StartCoroutine("SpawnActionWord1");
                break;
            case 2:
                StartCoroutine("SpawnActionWord2");
                break;
            case 3:
                StartCoroutine("SpawnActionWord3");
                break;
            case 4:
                StartCoroutine("SpawnActionWord4");
                break;
            case 5:
                StartCoroutine("SpawnActionWord5");
                break;
            case 6:
                StartCoroutine("SpawnActionWord6");
                break;
            case 7:
                StartCoroutine("SpawnActionWord7");
                break;
            case 8:
                StartCoroutine("SpawnActionWord8");
                break;
            case 9:
                StartCoroutine("SpawnActionWord9");
                break;
            case 10:
                StartCoroutine("SpawnActionWord10");
                break;
            case 11:
                StartCoroutine("SpawnActionWord11");
                break;
        }
    }

    public void PlayDumpingSound()
    {
        // Does nothing when no clip is assigned, and does not restart a clip that is still
        // playing, so dumps in quick succession share one sound.
        if (audioSource.clip && !audioSource.isPlaying)
        {
            audioSource.Play();
        }
    }
    public void Play(AudioClip sound)
    {
        // A missing or destroyed clip is skipped. PlayClipAtPoint plays through a temporary source
        // at the dumpster's position, independent of audioSource.
        if (sound)
        {
            AudioSource.PlayClipAtPoint(sound, transform.position);
        }
    }
    /// <summary>
    /// Adds this dump's points to GameManager.PlayerScore, advances the combo and starts its
    /// visuals, then waits to reset the combo unless a new dump restarts it first.
    /// </summary>
    private IEnumerator Combo()
    {
        int PointComboCapped;
        // The multiplier is PointCombo capped at 10, so a single dump earns at most 100 points.
        if (PointCombo <= 10)
        {
            PointComboCapped = PointCombo;
        }
        else
        {
            PointComboCapped = 10;
        }
        // Worked example: three dumps in quick succession earn 10, 20 and 30 points, and from the
        // 10th dump on each one earns 100.
        GameManager.GetComponent<GameManager>().PlayerScore = GameManager.GetComponent<GameManager>().PlayerScore +
                                                              10 * PointComboCapped;
        // Incremented after scoring, so the checks below see one more than the dump just made:
        // PointCombo == 3 means this was the 2nd consecutive dump, which shows Combo2.
        PointCombo++;
        if (PointCombo == 3)
        {
            StartCoroutine(SpawnComboNumber(Combo2));
        }

        // The 3rd, 6th and 9th consecutive dumps also launch a special word, which runs alongside
        // the counter.
        if (PointCombo == 4)
        {
            StartCoroutine("SpawnActionWordSpecial1");
            StartCoroutine(SpawnComboNumber(Combo3));
        }

        if (PointCombo == 5)
        {
            StartCoroutine(SpawnComboNumber(Combo4));
        }

        if (PointCombo == 6)
        {
            StartCoroutine(SpawnComboNumber(Combo5));
        }

        if (PointCombo == 7)
        {
            StartCoroutine("SpawnActionWordSpecial2");
            StartCoroutine(SpawnComboNumber(Combo6));
        }

        if (PointCombo == 8)
        {
            StartCoroutine(SpawnComboNumber(Combo7));
        }

        if (PointCombo == 9)
        {
            StartCoroutine(SpawnComboNumber(Combo8));
        }

        if (PointCombo == 10)
        {
            StartCoroutine("SpawnActionWordSpecial3");
            StartCoroutine(SpawnComboNumber(Combo9));
        }

        // From the 10th consecutive dump on, Combo10 appears every time.
        if (PointCombo >= 11)
        {
            StartCoroutine(SpawnComboNumber(Combo10));
        }

        // A new dump cancels this wait by restarting Combo, so only 2 s without a held-debris dump
        // lets the count fall back to 1. The counter and special-word coroutines started above are
        // separate and keep running either way.
        yield return new WaitForSeconds(2);
        PointCombo = 1;
    }

    /// <summary>
    /// Spawns Actionword1 near the dumpster, holds it briefly, then shrinks and lifts it over one
    /// second before destroying it.
    /// </summary>
    private IEnumerator SpawnActionWord1()
    {
        // The integer Range excludes its maximum, so each offset is -2, -1, 0 or 1 unit, giving a
        // 4 by 4 grid of spots. For example, offsets (-2, 1) put the word 2 units left of the
        // dumpster and 1 unit above it.
        int RandomNumberX = Random.Range(-2, 2);
        int RandomNumberY = Random.Range(-2, 2);
        spawnLocation = new Vector2(transform.position.x + RandomNumberX, transform.position.y + RandomNumberY);
        // Instantiated with no parent, so the localPosition used below equals its world position.
        var temp = Instantiate(Actionword1, spawnLocation, Quaternion.identity);
        // The word stays at full size for 0.15 s before the animation starts.
        yield return new WaitForSeconds(0.15f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        // Over one second the word shrinks to 0.1 scale and rises 2 units. Lerp clamps its
        // fraction to 0..1, so after 0.5 s the word is halfway there, 1 unit up.
        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        // The do-while runs at least one frame. currentTime advances by each frame's duration, and
        // the loop ends on the first frame where it passes 1 s.
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    /// <summary>
    /// Same steps as SpawnActionWord1 using Actionword2. The eleven copies differ only in their
    /// prefab, so any change to the animation must be made in each of them.
    /// </summary>
    private IEnumerator SpawnActionWord2()
    {
        int RandomNumberX = Random.Range(-2, 2);
        int RandomNumberY = Random.Range(-2, 2);
        spawnLocation = new Vector2(transform.position.x + RandomNumberX, transform.position.y + RandomNumberY);
        var temp = Instantiate(Actionword2, spawnLocation, Quaternion.identity);
        yield return new WaitForSeconds(0.15f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    /// <summary>
    /// Same as SpawnActionWord1, using Actionword3.
    /// </summary>
    private IEnumerator SpawnActionWord3()
    {
        int RandomNumberX = Random.Range(-2, 2);
        int RandomNumberY = Random.Range(-2, 2);
        spawnLocation = new Vector2(transform.position.x + RandomNumberX, transform.position.y + RandomNumberY);
        var temp = Instantiate(Actionword3, spawnLocation, Quaternion.identity);
        yield return new WaitForSeconds(0.15f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    /// <summary>
    /// Same as SpawnActionWord1, using Actionword4.
    /// </summary>
    private IEnumerator SpawnActionWord4()
    {
        int RandomNumberX = Random.Range(-2, 2);
        int RandomNumberY = Random.Range(-2, 2);
        spawnLocation = new Vector2(transform.position.x + RandomNumberX, transform.position.y + RandomNumberY);
        var temp = Instantiate(Actionword4, spawnLocation, Quaternion.identity);
        yield return new WaitForSeconds(0.15f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    /// <summary>
    /// Same as SpawnActionWord1, using Actionword5.
    /// </summary>
    private IEnumerator SpawnActionWord5()
    {
        int RandomNumberX = Random.Range(-2, 2);
        int RandomNumberY = Random.Range(-2, 2);
        spawnLocation = new Vector2(transform.position.x + RandomNumberX, transform.position.y + RandomNumberY);
        var temp = Instantiate(Actionword5, spawnLocation, Quaternion.identity);
        yield return new WaitForSeconds(0.15f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    /// <summary>
    /// Same as SpawnActionWord1, using Actionword6.
    /// </summary>
    private IEnumerator SpawnActionWord6()
    {
        int RandomNumberX = Random.Range(-2, 2);
        int RandomNumberY = Random.Range(-2, 2);
        spawnLocation = new Vector2(transform.position.x + RandomNumberX, transform.position.y + RandomNumberY);
        var temp = Instantiate(Actionword6, spawnLocation, Quaternion.identity);
        yield return new WaitForSeconds(0.15f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    /// <summary>
    /// Same as SpawnActionWord1, using Actionword7.
    /// </summary>
    private IEnumerator SpawnActionWord7()
    {
        int RandomNumberX = Random.Range(-2, 2);
        int RandomNumberY = Random.Range(-2, 2);
        spawnLocation = new Vector2(transform.position.x + RandomNumberX, transform.position.y + RandomNumberY);
        var temp = Instantiate(Actionword7, spawnLocation, Quaternion.identity);
        yield return new WaitForSeconds(0.15f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    /// <summary>
    /// Same as SpawnActionWord1, using Actionword8.
    /// </summary>
    private IEnumerator SpawnActionWord8()
    {
        int RandomNumberX = Random.Range(-2, 2);
        int RandomNumberY = Random.Range(-2, 2);
        spawnLocation = new Vector2(transform.position.x + RandomNumberX, transform.position.y + RandomNumberY);
        var temp = Instantiate(Actionword8, spawnLocation, Quaternion.identity);
        yield return new WaitForSeconds(0.15f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    /// <summary>
    /// Same as SpawnActionWord1, using Actionword9.
    /// </summary>
    private IEnumerator SpawnActionWord9()
    {
        int RandomNumberX = Random.Range(-2, 2);
        int RandomNumberY = Random.Range(-2, 2);
        spawnLocation = new Vector2(transform.position.x + RandomNumberX, transform.position.y + RandomNumberY);
        var temp = Instantiate(Actionword9, spawnLocation, Quaternion.identity);
        yield return new WaitForSeconds(0.15f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    /// <summary>
    /// Same as SpawnActionWord1, using Actionword10.
    /// </summary>
    private IEnumerator SpawnActionWord10()
    {
        int RandomNumberX = Random.Range(-2, 2);
        int RandomNumberY = Random.Range(-2, 2);
        spawnLocation = new Vector2(transform.position.x + RandomNumberX, transform.position.y + RandomNumberY);
        var temp = Instantiate(Actionword10, spawnLocation, Quaternion.identity);
        yield return new WaitForSeconds(0.15f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    /// <summary>
    /// Same as SpawnActionWord1, using Actionword11, the highest value SpawnActionWord can roll.
    /// </summary>
    private IEnumerator SpawnActionWord11()
    {
        int RandomNumberX = Random.Range(-2, 2);
        int RandomNumberY = Random.Range(-2, 2);
        spawnLocation = new Vector2(transform.position.x + RandomNumberX, transform.position.y + RandomNumberY);
        var temp = Instantiate(Actionword11, spawnLocation, Quaternion.identity);
        yield return new WaitForSeconds(0.15f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    private IEnumerator SpawnActionWordSpecial1()
    {
        // A fixed spot 3 units above the dumpster with no random offset. The second and third
        // special words appear 4 and 5 units up, so later ones sit higher.
        spawnLocation = new Vector2(transform.position.x, transform.position.y + 3);
        var temp = Instantiate(Actionwordspecial1, spawnLocation, Quaternion.identity);
        // Held for 0.3 s, which is longer than an ordinary word. With the 1-second animation, this
        // word lasts about 1.3 s.
        yield return new WaitForSeconds(0.3f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    private IEnumerator SpawnActionWordSpecial2()
    {
        // Shown on the 6th consecutive dump, 4 units above the dumpster.
        spawnLocation = new Vector2(transform.position.x, transform.position.y + 4);
        var temp = Instantiate(Actionwordspecial2, spawnLocation, Quaternion.identity);
        // Held for 0.6 s, so this word lasts about 1.6 s in total.
        yield return new WaitForSeconds(0.6f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    private IEnumerator SpawnActionWordSpecial3()
    {
        // Shown on the 9th consecutive dump, 5 units above the dumpster, the highest of the three.
        spawnLocation = new Vector2(transform.position.x, transform.position.y + 5);
        var temp = Instantiate(Actionwordspecial3, spawnLocation, Quaternion.identity);
        // Held for a full second, so this word lasts about 2 s in total.
        yield return new WaitForSeconds(1f);
        //animate here
        var originalScale = temp.transform.localScale;
        var originalPosition = temp.transform.localPosition;

        Vector3 destinationScale = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 destinationPosition = new Vector3(originalPosition.x, originalPosition.y + 2, originalPosition.z);

        float currentTime = 0f;
        float time = 1f;
        do
        {
            temp.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            temp.transform.localPosition = Vector3.Lerp(originalPosition, destinationPosition, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);

        Destroy(temp);
    }

    /// <summary>
    /// Shows one combo counter prefab that follows the player, rising and fading, and destroys it
    /// after comboEndTime seconds.
    /// </summary>
    IEnumerator SpawnComboNumber(GameObject comboNumber)
    {
        // Only the latest counter is kept, so the previous one is destroyed even if it is
        // mid-animation.
        if (spawnComboWord != null)
        {
            Destroy(spawnComboWord);
        }

        // Starts at the last collision point, but the first frame of the loop moves it onto the
        // player.
        spawnComboWord = Instantiate(comboNumber, location, Quaternion.identity);
        //animate here
        Vector3 adjustmentPosition = new Vector3(0, 1.5f, 0);
        float currentTime = 0f;
        // 2 / comboEndTime gives 2/3 per second, so alpha reaches zero at half the lifetime: 1 at
        // 0 s, 0.5 at 0.75 s and 0 at 1.5 s. The counter then stays invisible until 3 s.
        float speedMultiplier = 2.0f * (1 / comboEndTime);
        // Looked up by name on every call. GameObject.Find returns only an active object named
        // "Player", and the loop dereferences it every frame.
        player = GameObject.Find("Player");
        do
        {
            // Unity's bool check turns false once the object is destroyed, and time only advances
            // while the check passes.
            if (spawnComboWord)
            {
                // Follows the player every frame, rising from the player's position to 1.5 units
                // above it over the full 3 s. For example, at 1.5 s the counter is 0.75 units up.
                spawnComboWord.transform.localPosition = Vector3.Lerp(player.transform.position,
                    player.transform.position + adjustmentPosition, currentTime / comboEndTime);
                spawnComboWord.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1,
                    1 - Mathf.Lerp(0, 1, currentTime * speedMultiplier));
                currentTime += Time.deltaTime;
            }

            yield return null;
        } while (currentTime <= comboEndTime);

        // Runs once the 3-second loop has ended, and destroys whatever object the shared
        // spawnComboWord field holds at that moment.
        Destroy(spawnComboWord);
    }
}
