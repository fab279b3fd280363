/*
 * Runs one river run on a single component. UI buttons pass an index to Buttons, which dispatches
 * to steering impulses, pause, the ad-based continue, or scene reloads. Update streams terrain
 * tiles, boost pickups, tips and obstacles ahead of the boat at fixed z intervals. Each obstacle
 * step adds score and sets the speed that pushes the Line rigidbody forward. OnTriggerEnter reads
 * the collider tag and the selected postac to decide whether GameOver runs. Highscore, totalScore,
 * coins and postac are read from PlayerPrefs in Start and written at game over and on restart. The
 * started flag, set by Begin and cleared by GameOver and PauseCount, gates all boat and line
 * motion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Boat : MonoBehaviour
{
    
    public Rigidbody RotationRB;
    public Rigidbody Line;
    public Rigidbody rb;
    /// <summary>
    /// Next z the boat must pass to spawn an obstacle and earn a point; Update moves it 15 further
    /// each time it is crossed.
    /// </summary>
    public int nowyPunkt = 10;
    /// <summary>
    /// z of the last terrain tile placed. It starts at 0 while the trigger below starts at 10, and
    /// both advance by offsetTerenu together, so the trigger always stays 10 units past the last
    /// tile.
    /// </summary>
    float PozycjaNowegoKafelka;
    public float RenderowanieNowegoKafelka = 10;
    /// <summary>
    /// offSetcoin is the trigger z and pozycjaCoin the spawn z for boosts. Both start at 10 and
    /// step by 15 together, so a boost appears at the trigger z just crossed.
    /// </summary>
    public int offSetcoin = 10;
    public int pozycjaCoin = 10;
    /// <summary>
    /// Scales every forward and backward impulse. Start sets it to 2 on Fridays, and Begin sets it
    /// to 1.2 for postac 4.
    /// </summary>
    public float multiplier = 1;
    public float multiplierCurve = 1;
    /// <summary>
    /// Raises the minimum forward z velocity that Update keeps the boat at (5 + this value).
    /// </summary>
    public float multiplierStream = 1f;

    public Image LineArrow;
    public Text LineMetter;
    /// <summary>
    /// z velocity written to Line every frame while started; recalculated at each obstacle step.
    /// </summary>
    float speed = 6;

    bool started = false;
    bool pauseIt;
    public Image Ipause;
    public Text pauseCounter;
    bool multiplierBoost;
    public Text tScore;
    int score = 0;
    /// <summary>
    /// Static, so the value outlives the scene reloads done by Buttons 10 and 11; Start still
    /// reloads it from PlayerPrefs.
    /// </summary>
    public static int Highscore=0;
    public Text tHighscore;
    static public int totalScore;
    public Text title;
    public Text start;
    public Text endScore;
    public Text endHighscore;
    public Text highscoreText;
    public Text totalText;
    string highscoreKey = "highscore";
    string totalScoreKey = "totalScore";
    string coinsKey = "coins";
    public Canvas Main;
    public Canvas HUD;
    public Canvas Pause;
    public Canvas canvasEnd;
    public Text AddText;
    public Canvas continueText;
    public Image coverPanel;
    public Text textCheck;
    public Canvas Shop;
    int coins = 0;
    /// <summary>
    /// z spacing between consecutive terrain tiles.
    /// </summary>
    float offsetTerenu = 102.82f;
    /// <summary>
    /// Ensures a run's score is added to totalScore only once; Begin and the watch-ad button set it
    /// back to true.
    /// </summary>
    bool totalBool = true;
    int speedUp = 3;
    int diff = 5;
    public GameObject[] Boosts;
    public GameObject[] Tips;
    public GameObject[] Obstacles;
    public GameObject obj;
    public GameObject Tile;
    public GameObject Teren;
    public GameObject TerenPustynia;
    public GameObject TerenUmarly;
    public GameObject Cam;
    public GameObject Knockdown;
    public GameObject Boatparticle;
    public GameObject Rotation;
    public GameObject AddButton;
    public GameObject LineGameobject;
    public GameObject Cube;
    public GameObject[] postacie;
    public int postac;
    public Animator animatorEnd;
    public Animator Leftpaddle;
    public Animator Rightpaddle;
    public string addID;
    bool mageBoost;
    public GameObject mageParticle;
    public GameObject mageParticle2;
    public GameObject coinParticle;
    public GameObject disapareParticle;
    public GameObject ghostParticle;
    int hour;
    int minute;
    int second;
    int day;
    string postacKey = "postac";
    string hourKey = "hour";
    string minuteKey = "minute";
    string secondKey = "second";
    string dayKey = "day";
    int div;
    float supSpeed;
    public Text fridayTxt;
    /// <summary>
    /// Each index has its own if, so only the branch matching i runs. Index 3 has no branch and
    /// does nothing.
    /// </summary>
    public void Buttons(int i)
    {
       

        if (i == 1)
        {
            Begin();
        }
        if (i == 2)
        {
            // Turning applies ±3*multiplierCurve yaw as a velocity change on RotationRB plus a
            // forward impulse of 20*multiplier. FixedUpdate then copies Rotation's rotation onto
            // the boat. For postac 4 that is torque 2.4 and impulse 24.
            RotationRB.AddTorque(0, -3*multiplierCurve, 0, ForceMode.VelocityChange);
            rb.AddRelativeForce(Vector3.forward * 20 * multiplier, ForceMode.Impulse);
        }
        if (i == 4)
        {
            RotationRB.AddTorque(0, 3*multiplierCurve, 0, ForceMode.VelocityChange);
            rb.AddRelativeForce(Vector3.forward * 20*multiplier, ForceMode.Impulse);
        }
        if (i == 5)
        {
            Leftpaddle.Play("Paddling", -1, 0f);
        }
        if (i == 6)
        {
            Rightpaddle.Play("Paddling", -1, 0f);
        }
        if (i == 7)
        {
            
            // Pausing freezes time at once. Unpausing goes through the PauseCount countdown, which
            // sets timeScale back to 1 itself.
            pauseIt = !pauseIt;
            if (pauseIt)
            {
                Time.timeScale = 0;
            }
            else if (!pauseIt)
            {
                StartCoroutine(PauseCount());
            }
        }
        if (i == 8)
        {
            // Reopening totalBool lets the score of the continued run be credited later by index
            // 10 or 11.
            totalBool = true;
            Advertisement.Show("rewardedVideo");
            continueText.enabled = true;
            canvasEnd.enabled=false;
            AddButton.SetActive(false);
            AddText.enabled = false;
        }
        if (i == 9)
        {
            // Resumes after the ad. The raycast checks 10 units along obj's forward: if anything
            // is hit the boat jumps 15 units ahead in z, otherwise 10.
            audio.UnPause();
            StartCoroutine(PauseCount());
         
           
            continueText.enabled = false;
            Vector3 moveForward;
            if (Physics.Raycast(transform.position, obj.transform.forward, 10))
            {
                moveForward = new Vector3(0, 0, 15);
              
            }
            else
            moveForward =new Vector3(0, 0, 10);
            transform.position += moveForward;
        }
        if (i == 10)
        {
            // Credits the score once per run. postac 2 counts it twice, so a score of 30 adds 60.
            if (totalBool)
            {
                totalScore += score;
                totalBool = false;
                if (postac == 2)
                {
                    totalScore += score;
                }
            }
            
            totalText.text = "Total: " + totalScore;
            PlayerPrefs.SetInt(totalScoreKey, totalScore);
            PlayerPrefs.Save();
           
            // Reloading the active scene resets all instance fields; the static Highscore and
            // totalScore keep their values.
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
            int n = Random.Range(0, 6);
            if (n == 5)
                Advertisement.Show("rewardedVideo");
            // timeScale is global and survives the reload, so the 0 set by Endofanimation is
            // undone here.
            Time.timeScale = 1f;
        }
        if (i == 11)
        {
            if (totalBool)
            {
                totalScore += score;
                totalBool = false;
                if (postac == 2)
                {
                    totalScore += score;
                }
            }
            
            totalText.text = "Total: " + totalScore;
            PlayerPrefs.SetInt(totalScoreKey, totalScore);
            // Unlike index 10, this branch also persists Highscore.
            PlayerPrefs.SetInt(highscoreKey, Highscore);
            PlayerPrefs.Save();
          
            Time.timeScale = 1f;
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        }
        if (i == 12)
        {
            Leftpaddle.Play("Paddling", -1, 0f);
            Rightpaddle.Play("Paddling", -1, 0f);
        }
        if (i == 13)
        {
            // Backward impulse, the mirror of the forward push used when turning.
            rb.AddRelativeForce(Vector3.forward * -20*multiplier, ForceMode.Impulse);
        }
        if (i == 14)
        {
            Application.OpenURL("https://social.example/river-rafting-game/");
        }

        if (i == 15)
        {
            
            Application.OpenURL("https://store.example/apps/details?id=com.example.riverrafting");
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        audio.clip = intro;
        audio.Play();
        // Compares the day name as a string. On Fridays multiplier doubles, unless Begin later
        // overrides it for postac 4.
        if(System.DateTime.Now.DayOfWeek.ToString() == "Friday")
        {
            fridayTxt.enabled = true;
            multiplier = 2f;

        }
        else
        {
            fridayTxt.enabled = false;
        }
        Application.targetFrameRate = 60;
        // Each key is read (0 when absent) and written straight back, so every key exists in
        // PlayerPrefs after Start.
        hour = PlayerPrefs.GetInt(hourKey);
        PlayerPrefs.SetInt(hourKey, hour);
        minute = PlayerPrefs.GetInt(minuteKey);
        PlayerPrefs.SetInt(minuteKey, minute);
        second = PlayerPrefs.GetInt(secondKey);
        PlayerPrefs.SetInt(secondKey, second);
        day = PlayerPrefs.GetInt(dayKey);
        PlayerPrefs.SetInt(dayKey, day);
        Highscore = PlayerPrefs.GetInt(highscoreKey);
        PlayerPrefs.SetInt(highscoreKey, Highscore);
        totalScore = PlayerPrefs.GetInt(totalScoreKey);
        PlayerPrefs.SetInt(totalScoreKey, totalScore);
        coins = PlayerPrefs.GetInt(coinsKey);
        PlayerPrefs.SetInt(coinsKey, coins);
        postac = PlayerPrefs.GetInt(postacKey);
        PlayerPrefs.SetInt(postacKey, postac);
        tHighscore.text = "Highscore:" + Highscore;
        totalText.text = "Total:  " + totalScore;
        highscoreText.text = "Highscore:  " + Highscore;
        continueText.enabled = false;
        Main.enabled = true;
        HUD.enabled = false;
        pauseCounter.enabled = false;
        Boatparticle.SetActive(false);
        canvasEnd.enabled = false;
        animatorEnd.enabled = false;
        // Shows only the model for the stored postac. The stored value must be a valid index into
        // postacie.
        foreach (GameObject gm in postacie)
        {
            gm.SetActive(false);
        }
        postacie[postac].SetActive(true);
        mageParticle2.SetActive(false);
    }
    private void FixedUpdate()
    {
        if (started)
        {
            // The boat's facing follows the Rotation object, which the steering torque on
            // RotationRB turns.
            transform.rotation = Rotation.transform.rotation;
        }
    }
    void Update()
    {
        // Distance to LineGameobject minus 2. A raw distance of 9.4 gives d = 7.4, displayed as "7
        // M"; below 6 the arrow and meter are hidden.
        float d = Vector3.Distance(transform.position, LineGameobject.transform.position) - 2;
        LineMetter.text = Mathf.Round(d).ToString() + " M";
        if (d < 6)
        {
            LineArrow.enabled = false;
            LineMetter.enabled = false;
        }
        else
        {
            LineArrow.enabled = true;
            LineMetter.enabled = true;
        }

        if (started)
        {
            div++;
            supSpeed += rb.velocity.z;
            
            // Adds 20 units of z force on each frame the z velocity falls below
            // 5+multiplierStream, holding a minimum drift.
            if (rb.velocity.z < 5+multiplierStream)
            {
                rb.AddForce(0, 0, 20);
            }
            // Overwritten every frame, so Line moves at exactly speed regardless of forces.
            Line.velocity = new Vector3(0, 0, speed);
        }



        {
            // Picks the prefab by score: 16 to 34 gives TerenPustynia, 35 and up gives
            // TerenUmarly, anything else gives Teren.
            if (transform.position.z > RenderowanieNowegoKafelka)
            {
                if(score > 15 && score < 35){
                    Tile = TerenPustynia;
                }else if(score >= 35){
                    Tile = TerenUmarly;
                }else{
                    Tile=Teren;
                }
                // On the first crossing of z 10, a tile is placed at 102.82 and the next trigger
                // becomes 112.82.
                PozycjaNowegoKafelka += offsetTerenu;
                RenderowanieNowegoKafelka += offsetTerenu;
                Instantiate(Tile, new Vector3(0, 0, PozycjaNowegoKafelka), Quaternion.identity);
            }

            if (transform.position.z > offSetcoin)
            {
                int piecCoina;
                // Only case 0 spawns a boost. The integer Random.Range excludes its max, so the
                // chance is 1 in 4 for postac 5 and 1 in 5 otherwise.
                if (postac == 5)
                {
                    piecCoina = Random.Range(0,4);
                }
                else
                {
                    piecCoina = Random.Range(0, 5);
                }
                int boostCoin = Random.Range(0, Boosts.Length);
                switch (piecCoina)
                {
                    case 0:
                        // The integer Random.Range(0, 20) gives x from 0 to 19.
                        Instantiate(Boosts[boostCoin], new Vector3(Random.Range(0, 20), 3, pozycjaCoin), Quaternion.Euler(-90, 90, 0));
                        break;
                    default:
                  
                        break;
                }
                offSetcoin += 15;
                pozycjaCoin += 15;
            }

            if (transform.position.z > nowyPunkt)
            {
                // A tip appears 30 units ahead with a 1 in 10 chance.
                int rand1 = Random.Range(0, 10);
                if (rand1 == 0)
                {
                    Instantiate(Tips[Random.Range(0, Tips.Length)],new Vector3(Random.Range(0, 20),2,nowyPunkt + 30),Quaternion.Euler(90,0,0));
                }
                // Obstacle index 0 is allowed only once score exceeds 10; before that the index is
                // rerolled from 1 to Length-1. The branches below handle indices 0 to 7.
                int losowanie = Random.Range(0, Obstacles.Length);
                if (losowanie == 0)
                {

                    if (score > 10)
                    {
                        // x is an integer from 0 to 19. Spawns below 10 use the default rotation,
                        // the rest are turned 180° about y.
                        float x = Random.Range(0, 20);
                        if (x < 10){
                           Instantiate(Obstacles[0], new Vector3(x, Random.Range(0.6f, 1.1f), nowyPunkt + 30), Quaternion.identity);
                        }
                        else
                            Instantiate(Obstacles[0], new Vector3(x, Random.Range(0.6f, 1.1f), nowyPunkt + 30), Quaternion.Euler(0,180,0));
                    }
                    else
                    {
                        losowanie = Random.Range(1, Obstacles.Length);
                    }

                }
                if (losowanie == 1)
                {
                    Instantiate(Obstacles[1], new Vector3(Random.Range(0, 20), Random.Range(0.6f, 1.1f), nowyPunkt + 30), Random.rotation);
                }
                else if (losowanie == 2)
                {
                    Instantiate(Obstacles[2], new Vector3(Random.Range(0, 20), Random.Range(0.6f, 1.1f), nowyPunkt + 30), Quaternion.identity);

                }
                else if (losowanie == 3)
                {
                    Instantiate(Obstacles[3], new Vector3(Random.Range(0, 20), Random.Range(0.6f, 1.1f), nowyPunkt + 30), Quaternion.identity);
                }
                else if (losowanie == 4)
                {
                    Instantiate(Obstacles[4], new Vector3(9.8f, 1.6f, nowyPunkt + 30), Quaternion.identity);
                }
                else if (losowanie == 5)
                {
                    Instantiate(Obstacles[5], new Vector3(24.87f, 2.88f, nowyPunkt + 30), Quaternion.Euler(62.2f, -354.2f, 101.9f));
                }
                else if (losowanie == 6)
                {
                    Instantiate(Obstacles[6], new Vector3(Random.Range(3.3f,17f), 1.5f, nowyPunkt + 30), Quaternion.identity);
                }
                else if (losowanie == 7)
                {
                    Instantiate(Obstacles[7], new Vector3(0, 1.5f, nowyPunkt + 30), Quaternion.identity);
                }
                // One point per obstacle step, and one extra point for postac 7 or 8.
                score += 1;
                tScore.text = "Score:" + score;
                nowyPunkt += 15;
                if(postac == 8||postac == 7)
                    score += 1;


                // When the boat is 60 or more ahead of the line and moving faster than 3, the line
                // chases at boat speed + 2. Otherwise speed follows score bands: below 20 gives 5,
                // 20–39 gives 7, 40–59 gives 9, and above that 11. For example, score 45 with d =
                // 30 gives speed 9.
                if (d >= 60 && rb.velocity.z > 3)
                {
                    Debug.Log("ifing");
                    speed = rb.velocity.z + 2;
                }
                else
                {
                    Debug.Log(Line.velocity.z);
                    if (score < 20)
                        speed = 5;
                    else if (score >= 20 && score < 40)
                        speed = 7;
                    else if (score >= 40 && score < 60)
                        speed = 9;
                    else
                        speed = 11;
                }
                // Updated live; written to PlayerPrefs in GameOver and by button 11.
                if (score > Highscore)
                {
                    Highscore = score;
                    tHighscore.text = "Highscore:" + Highscore;
                }
            }
        }
        if (started)
        {
            // The camera tracks the boat's z from a fixed x and height, 2 units behind it.
            Cam.transform.position = new Vector3(10, 22.42f, transform.position.z - 2);
        }
    }
    void Boost()
    {
       
    }
    void BulletTime()
    {
       
    }
    void superBoost()
    {
       
    }
    void open()
    {

        if (System.DateTime.Now.Day > day)
        {
            hour = System.DateTime.Now.Hour;
            minute = System.DateTime.Now.Minute;
            second = System.DateTime.Now.Second;

        }
    }
    /// <summary>
    /// canDie starts true and is set false only in the postac 6 branch.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        bool canDie = true;
        if (other.tag == "Crocodil")
        {
            if (postac == 6)
            {
                // Random.Range(1,3) yields 1 or 2, a coin flip. On 1, the crocodile's child box
                // collider is disabled, so it cannot trigger again, and the run continues.
                int x = Random.Range(1,3);
                if (x == 1)
                {
                    BoxCollider box = other.GetComponentInChildren<BoxCollider>();
                    Instantiate(ghostParticle,other.transform.position,Quaternion.identity);
                    canDie = false;
                    box.enabled = false;
                }
                else
                GameOver();
            }
            else if (postac == 3)
            {
                if (canDie)
                {
                    // postac 3 destroys the crocodile and plays a particle at its position.
                    Destroy(other.gameObject);
                    Instantiate(disapareParticle, other.transform.position, Quaternion.Euler(-90, 0, 0));
                }
                else
                    GameOver();
            }
            else
            {
                GameOver();
            }
        }
        if (other.tag == "Rock")
        {
            // Rocks never end the run; they only spawn Knockdown when z speed is above 15.
            if (rb.velocity.z > 15)
            { Instantiate(Knockdown, transform.position, Quaternion.identity);
            }
        }
        if (other.tag == "Piranha")
        {
            // postac 1 survives one piranha with a 300*multiplier forward impulse. mageBoost then
            // stays true until the scene reloads, so the next piranha ends the run.
            if (postac == 1)
            {
                if (!mageBoost)
                {
                    rb.AddRelativeForce(Vector3.forward * 300*multiplier, ForceMode.Impulse);
                    mageBoost = true;
                    mageParticle.SetActive(false);
                    StartCoroutine(MageWait());
                }
                else
                    GameOver();
            }
            else
            {
                GameOver();
            }
        }
        if (other.tag == "Boost")
        {
            Destroy(other.gameObject);
            // Destroys the pickup and runs the 2-second BoostIenum dash.
            StartCoroutine(BoostIenum());
        }
        if (other.tag == "Coin")
        {
           coins ++;
            // The coin count is set in PlayerPrefs at once but written to disk only at the next
            // Save call.
            PlayerPrefs.SetInt(coinsKey, coins);
            score += 5;
            other.gameObject.SetActive(false);
            Instantiate(coinParticle,other.transform.position,Quaternion.Euler(-90,0,0));
        }
    }
    /// <summary>
    /// Makes the body kinematic and sets z velocity to 100 for two seconds, then sets it to 10 and
    /// restores physics.
    /// </summary>
    IEnumerator BoostIenum()
    {
        rb.isKinematic = true;
        rb.velocity = new Vector3(0,0,100);
        yield return new WaitForSeconds(2f);
        rb.velocity = new Vector3(0, 0, 10);
        rb.isKinematic = false;

    }
    void GameOver()
    {
        audio.Pause();
        Shop.enabled = true;
        highscoreText.text = "Highscore: " + Highscore;
        // The continue-by-ad button appears only when an ad is ready; otherwise the cover panel
        // and a notice are shown.
        if (Advertisement.IsReady())
        {
            AddButton.SetActive(true);
            AddText.enabled = true;
            coverPanel.enabled = false;
            textCheck.enabled = false;
        }
        else
        {
            coverPanel.enabled = true;
            textCheck.enabled = true;
            AddButton.SetActive(false);
            AddText.enabled = false;
        }

        HUD.enabled = false;
        endScore.text = "Score : " + score.ToString();
        endHighscore.text ="Highscore : "+ Highscore.ToString();
        // Clearing started stops Update's forward push, the line motion and the camera follow.
        started = false;
        // Enabling animatorEnd plays the end screen; Ending.End then calls Endofanimation.
        animatorEnd.enabled = true;
        canvasEnd.enabled = true;
        PlayerPrefs.SetInt(postacKey, postac);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt(highscoreKey, Highscore);
        PlayerPrefs.Save();
    } 
    public void Endofanimation()
    {
        // Freezes all time-scaled motion once the end animation finishes; button 10 or 11 sets it
        // back to 1.
        Time.timeScale = 0;
        animatorEnd.enabled = false;
    }
    public void Begin()
    {
        audio.clip = DuringGame;
        audio.Play();
        // postac 4 trades turn strength (0.8) for stronger impulses (1.2), overriding the Friday
        // multiplier.
        if (postac == 4)
        {
            multiplierCurve = 0.8f;
            multiplier = 1.2f;
        }
        Shop.enabled = false;
        totalBool = true;
        started = true;
        HUD.enabled = true;
        title.CrossFadeAlpha(0, 1, false);
        start.CrossFadeAlpha(0, 1, false);
        tHighscore.CrossFadeAlpha(255, 1, false);
        tScore.CrossFadeAlpha(255, 1, false);
        Ipause.CrossFadeAlpha(255,1,false);
        // Gives the boat an initial z velocity of 3 when the run starts.
        rb.velocity = new Vector3(0, 0, 3);
        Boatparticle.SetActive(true);
        HUD.enabled = true;
        // Disables the Main canvas after the one-second title fade.
        StartCoroutine(MainFading());

    }
    IEnumerator MainFading()
    {
        yield return new WaitForSeconds(1);
        Main.enabled = false;
    }
    /// <summary>
    /// Saves both velocities, freezes all three bodies and clears started so Update applies no
    /// forces. timeScale is set to 1 so the scaled WaitForSeconds can elapse during the 3-second
    /// countdown. The saved velocities are restored afterwards.
    /// </summary>
    IEnumerator PauseCount()
    {
        
        Vector3 currentSpeed = rb.velocity;
        Vector3 lineSpeed = Line.velocity;
        RotationRB.isKinematic = true;
        rb.isKinematic = true;
        Line.isKinematic = true;
        started = false;
        pauseCounter.enabled = true;
        HUD.enabled = false;
        Time.timeScale = 1f;
        pauseCounter.text = "3";
        yield return new WaitForSeconds(1);
        pauseCounter.text = "2";
        yield return new WaitForSeconds(1);
        pauseCounter.text = "1";
        yield return new WaitForSeconds(1);
        Line.isKinematic = false;
        rb.isKinematic = false;
        RotationRB.isKinematic = false;
        rb.velocity = currentSpeed;
        Line.velocity = lineSpeed;
        started = true;
        HUD.enabled = true;
        pauseCounter.enabled = false;
    }
    IEnumerator MageWait()
    {
        // Shows the second mage particle for one second after the piranha save.
        mageParticle2.SetActive(true);
        yield return new WaitForSeconds(1f);
        mageParticle2.SetActive(false);
    }
    public AudioSource audio;
    public AudioClip intro;
    public AudioClip DuringGame;

}
