using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// handles ball movement
/// </summary>
public class BollController : MonoBehaviour
{

    /// <summary>
    /// Defines ball's diference movements
    /// </summary>
    public enum DiffBolls { ordianry, bomb, passer };
    /// <summary>
    /// the gameObject panel that tells double tap to run ball
    /// </summary>
    public GameObject doubleTapPanel;
    /// <summary>
    /// ballTypes gameobject list
    /// </summary>
    public List<GameObject> bollTypes;
    /// <summary>
    /// the speed of ball
    /// </summary>
    [HideInInspector()]
    public float bollSpeed;
    /// <summary>
    /// the delta speed of ball,used for reducing boll speed when time is finished
    /// </summary>
    [HideInInspector()]
    public float deltaBollSpeed;
    /// <summary>
    /// the size of ball
    /// </summary>
    [HideInInspector()]
    public float bollSize;
    /// <summary>
    /// current boll type active
    /// </summary>
    [HideInInspector()]
    public DiffBolls CurrentbollType;
    /// <summary>
    /// bool that tells ordinary boll has to be activated
    /// </summary>
    private bool isOrdinary;
    /// <summary>
    /// bool that tells Bomb is active
    /// </summary>
    public bool isBomb;
    /// <summary>
    /// bool that tells passer boll is active
    /// </summary>
    public bool isPasser;

    /// <summary>
    /// ball list
    /// </summary>
    private List<GameObject> bollList;
    /// <summary>
    /// how much delta in y position we have to instialize ball
    /// </summary>
    public float deltaY = 0.35f;
    /// <summary>
    /// adv pooling system
    /// </summary>
    private AdvPoolingSystem advPoolingSystem;
    /// <summary>
    /// player
    /// </summary>
    private GameObject player;
    /// <summary>
    /// touch id
    /// </summary>
    private int touchId = -1;
    /// <summary>
    /// all Properties
    /// </summary>
    private AllProperties allProperties;
    /// <summary>
    /// ScoreLevelSetting
    /// </summary>
    private ScoreLevelSetting scoreLevelSetting;
    /// <summary>
    /// uiController
    /// </summary>
    private UiController uiController;

    /// <summary>
    /// bool that tells is boll moving
    /// </summary>
    private bool isBollMoving;
    /// <summary>
    /// bool that tells is gmae over
    /// </summary>
    private bool isGameOver;
    /// <summary>
    /// number of lifes
    /// </summary>
    private int lifes;
    /// <summary>
    /// used for initialisation
    /// </summary>
    private void Awake()
    {
        // to get references of some classes
        advPoolingSystem = GameObject.FindGameObjectWithTag("Polling").GetComponent<AdvPoolingSystem>();
        player = GameObject.FindGameObjectWithTag("Player");
        allProperties = GameObject.FindGameObjectWithTag("Temp").GetComponent<AllProperties>();
        scoreLevelSetting = GameObject.FindGameObjectWithTag("Temp").GetComponent<ScoreLevelSetting>();
        uiController = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UiController>();        
    }

    /// <summary>
    /// used for initialising variables
    /// </summary>
    private void Start()
    {
        bollList = new List<GameObject>();
        foreach (Transform boll in transform)
        {
            bollList.Add(boll.gameObject);
        }
        bollSize = 0.37f;
        bollSpeed = 4f;
        deltaBollSpeed = 0;
        CurrentbollType = DiffBolls.ordianry;

        lifes = scoreLevelSetting.getLifes();
    }

    /// <summary>
    /// used to handle movements and power ups of ball
    /// </summary>
    private void Update()
    {
        if (isGameOver)
        {
            return;
        }

        if (uiController.getPause())
        {
            return;
        }

        //to check there is ball in a screen
        if (transform.childCount == 0)
        {
            if (BollSpawn())
            {
                bollSize = 0.37f;
                bollSpeed = 4f;
                deltaBollSpeed = 0;
                StopCoroutine("BollSpeedChanger");
                CurrentbollType = DiffBolls.ordianry;
                doubleTapPanel.SetActive(true);
                player.SetActive(true);
            }
            isBollMoving = false;
        }
        else
        {
            bollSpeed += 0.02f * Time.deltaTime;
        }

        if (Input.touchCount <= 0 && isBollMoving == false)
        {
            touchId = -1;
        }
        foreach (Touch touch in Input.touches)
        {
            if (Input.touches[0].tapCount >= 2 && isBollMoving == false && touchId != Input.touches[0].fingerId)
            {
                touchId = Input.touches[0].fingerId;
                bollList[0].GetComponent<BollMovement>().LaunchBoll();
                isBollMoving = true;
                doubleTapPanel.SetActive(false);
                break;
            }
        }

        //to activate boll power ups
        if (isBomb)
        {
            CurrentbollType = DiffBolls.bomb;
            AllBollChange(1);

            StopCoroutine("BollChanger");
            StartCoroutine("BollChanger",allProperties.getBombBollLifeTime());

            isBomb = false;
        }

        if (isPasser)
        {
            CurrentbollType = DiffBolls.passer;
            AllBollChange(2);

            StopCoroutine("BollChanger");
            StartCoroutine("BollChanger", allProperties.getPasserBollLifeTime());

            isPasser = false;
        }

        if (isOrdinary)
        {
            CurrentbollType = DiffBolls.ordianry;
            AllBollChange(0);

            isOrdinary = false;
        }
    }

    /// <summary>
    /// keeps the waiting ball on the player
    /// </summary>
    public void LateUpdate()
    {
        if (isGameOver)
        {
            return;
        }

        if (bollList.Count > 0)
        {
            if (isBollMoving == false)
            {
                if (Mathf.Abs(player.transform.position.x - bollList[0].transform.position.x) > player.transform.localScale.x / 2f)
                {
                    Vector3 temp = bollList[0].transform.position;
                    temp.x = bollList[0].transform.position.x < player.transform.position.x ? player.transform.position.x - player.transform.localScale.x / 2f : player.transform.position.x + player.transform.localScale.x / 2f;
                    bollList[0].transform.position = temp;
                }
            }
        }
    }

    /// <summary>
    /// used to to instialize ball
    /// </summary>
    private bool BollSpawn()
    {
        if (lifes > 0)
        {
            Vector3 temp = player.transform.position;
            temp.y += deltaY;
            GameObject boll = advPoolingSystem.instialize(bollTypes[0], temp, bollTypes[0].transform.rotation);
            boll.transform.parent = transform;
            boll.GetComponent<Rigidbody2D>().isKinematic = true;
            bollList.Add(boll);
            lifes--;
            scoreLevelSetting.SetLifes(lifes);
            return true;
        }
        
        GameOver();
        return false;
    }

    /// <summary>
    /// to change type of ball
    /// </summary>
    /// <param name="bollNo"></param>
    public void AllBollChange(int bollNo)
    {
        int count = bollList.Count;
        for (int i = 0; i < count; i++)
        {
            if (bollList[i].name != bollTypes[bollNo].name)
            {
                Vector3 tempPostion = bollList[i].transform.position;
                Vector2 tempVelocity = bollList[i].GetComponent<Rigidbody2D>().velocity;
                Quaternion tempRoatation = bollList[i].transform.rotation;
                if (advPoolingSystem.Destroy(bollList[i]) == false)
                {
                    Destroy(bollList[i]);
                }
                bollList[i] = advPoolingSystem.instialize(bollTypes[bollNo], tempPostion, tempRoatation);
                bollList[i].GetComponent<Rigidbody2D>().isKinematic = true;
                bollList[i].transform.parent = transform;
                bollList[i].GetComponent<Rigidbody2D>().isKinematic = false;
                bollList[i].GetComponent<Rigidbody2D>().velocity = tempVelocity;
            }
        }
    }

    /// <summary>
    /// to add external boll to the boll list
    /// </summary>
    /// <param name="newBoll"></param>
    public void AddBollToTheList(GameObject newBoll)
    {
        newBoll.transform.parent = transform;
        bollList.Add(newBoll);
    }

    /// <summary>
    /// to activate boll powerups
    /// </summary>
    public void ActivateBombBoll()
    {
        isBomb = true;
        isPasser = false;
        isOrdinary = false;
    }
    /// <summary>
    /// to activate boll powerups
    /// </summary>
    public void ActivatePasserBoll()
    {
        isPasser = true;
        isBomb = false;
        isOrdinary = false;
    }
    /// <summary>
    /// to activate boll powerups
    /// </summary>
    public void ActivateOrdianryBoll()
    {
        isOrdinary = true;
        isBomb = false;
        isPasser = false;
    }

    /// <summary>
    /// to activate boll powerups
    /// </summary>
    public void ActivateThreeBolls()
    {
        for (int i = 0; i < bollList.Count; i++)
        {
            bollList[i].GetComponent<BollMovement>().ActivateThreeBolls();
        }
    }
    /// <summary>
    /// to activate boll powerups
    /// </summary>
    public void ActivateInfinateBolls()
    {
        for (int i = 0; i < bollList.Count; i++)
        {
            bollList[i].GetComponent<BollMovement>().ActivateInfinateBolls();
        }
    }
    /// <summary>
    /// to activate boll powerups
    /// </summary>
    public void ActivateDestroyBoll()
    {
        for (int i = 0; i < bollList.Count; i++)
        {
            bollList[i].GetComponent<BollMovement>().ActivateDestroyBoll();
        }
    }
    /// <summary>
    /// to activate boll powerups
    /// </summary>
    public void ActivateSmallBoll()
    {
        if (bollList.Count > 0)
        {
            bollList[0].GetComponent<BollMovement>().ActivateSmallBoll();
        }
    }
    /// <summary>
    /// to activate boll powerups
    /// </summary>
    public void ActivateBigBoll()
    {
        if (bollList.Count > 0)
        {
            bollList[0].GetComponent<BollMovement>().ActivateBigBoll();
        }
    }
    /// <summary>
    /// to activate boll powerups
    /// </summary>
    public void ActivateSpeedUp()
    {
        if (bollList.Count > 0)
        {
            bollList[0].GetComponent<BollMovement>().ActivateSpeedUp();
        }
    }
    /// <summary>
    /// to activate boll powerups
    /// </summary>
    public void ActivateSpeedDown()
    {
        if (bollList.Count > 0)
        {
            bollList[0].GetComponent<BollMovement>().ActivateSpeedDown();
        }
    }
    /// <summary>
    /// to activate boll powerups
    /// </summary>
    public void ActivateBollShoot()
    {
        for (int i = 0; i < bollList.Count; i++)
        {
            bollList[i].GetComponent<BollMovement>().ActivateBollShoot();
        }
    }

    /// <summary>
    /// to change boll size
    /// </summary>
    /// <param name="time"></param>
    private System.Collections.IEnumerator BollSizeChanger(float time)
    {
        yield return new WaitForSeconds(time);
        bollSize = 0.37f;

        yield return null;
    }
    /// <summary>
    /// to change boll speed
    /// </summary>
    /// <param name="time"></param>
    private System.Collections.IEnumerator BollSpeedChanger(float time)
    {
        yield return new WaitForSeconds(time);
        bollSpeed -= deltaBollSpeed;
        deltaBollSpeed = 0;
        yield return null;
    }
    /// <summary>
    /// to activate boll powerups
    /// </summary>
    /// <param name="time"></param>
    private System.Collections.IEnumerator BollChanger(float time)
    {
        yield return new WaitForSeconds(time);
        isOrdinary = true;
        yield return null;
    }

    /// <summary>
    /// return if boll is a passer
    /// </summary>
    public bool getIsPasser()
    {
        return CurrentbollType == DiffBolls.passer;
    }

    /// <summary>
    /// removes boll from list
    /// </summary>
    /// <param name="boll"></param>
    public bool RemoveBollFromList(GameObject boll)
    {
        return bollList.Remove(boll);
    }

    /// <summary>
    /// adds a life and resumes the game
    /// </summary>
    public void ActivateExtraLife()
    {
        lifes++;
        scoreLevelSetting.SetLifes(lifes);
        isGameOver = false;
        uiController.Resume();
    }

    /// <summary>
    /// Called when lifes are over
    /// </summary>
    public void GameOver()
    {
        isGameOver = true;
        uiController.ActiveGameOver();
    }
}
