/*
 * Runs one die roll as a timed sequence. RollDie shows the die, starts a random animation clip and
 * sets roll. Update then counts down three timers every frame. After rollDuration it stops the
 * animation and publishes board as the die value, the face sprite and PlayerScript's board. After
 * 1.4 seconds it shows Die_Image with its effect, and after 2.75 seconds it tells GameManagement
 * to transition and resets all timers. The face shown comes from board, not from the random
 * number, which only picks the clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class DieScript : MonoBehaviour
{
    public GameObject gameManager;
    public GameObject Die_Image;
    public Sprite[] faces;
    public float rollDuration;
    public float rollReset;
    public int board;
    public bool roll;
    public bool canRoll = true;

    private Animator anim;
    private AudioSource aud;

    private float timer = 1.4f;
    private float timerReset = 1.4f;

    private float continuePlayTimer = 2.75f;
    private float continuePlayTimerReset = 2.75f;

    // Start is called before the first frame update
    private void Start()
    {
        anim = GetComponent<Animator>();
        aud = GetComponent<AudioSource>();

        // Keeps the inspector value so rollDuration can be restored after each roll.
        rollReset = rollDuration;
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (roll)
        {
            rollDuration -= Time.deltaTime;

            if(rollDuration <= 0)
            {
                //Show the number and change the element
                anim.SetInteger("ClipNumber", 0);
                GetComponent<DieValue>().value = board;
                // Needs board from 1 to 6; board 3 shows faces[2].
                Die_Image.GetComponent<Image>().sprite = faces[board - 1];
                gameManager.GetComponent<PlayerScript>().board = board;
            }

            timer -= Time.deltaTime;

            if (timer <= 0)
            {
                Die_Image.gameObject.SetActive(true);
                Die_Image.GetComponent<DieImage>().enabled = true;
                Die_Image.GetComponent<DieImage>().playEffect = true;
            }

            continuePlayTimer -= Time.deltaTime;

            if(continuePlayTimer <= 0)
            {
                gameManager.GetComponent<GameManagement>().rollingDie = false;
                gameManager.GetComponent<GameManagement>().transitioning = true;

                rollDuration = rollReset;
                continuePlayTimer = continuePlayTimerReset;
                timer = timerReset;
                roll = false;
            }
        }
    }

    public void RollDie()
    {
        if (canRoll)
        {
            gameObject.SetActive(true);
            canRoll = false;
            // The integer overload excludes the maximum, so num is 1 to 6.
            int num = Random.Range(1, 7);
            anim.SetInteger("ClipNumber", num);
            roll = true;
        }

        aud.Play();
    }

    public void ChooseBoard()
    {
        if (canRoll)
        {
            GetComponent<RNJESUS>().RandomBoard();
        }
    }
}
