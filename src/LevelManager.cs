/*
 * Builds a playable level from JSON text assets and moves through the levels as each one is
 * finished. GetLevelInfo first clears the previous level's objects. It then loads every TextAsset
 * under Resources/Admin/<mode> and parses the one at the requested index into RootObject. From
 * that data it creates rotating holders from mainPrefab, filled with arc pieces whose Image and
 * ArcCollider2D settings come from the JSON, and each of the four modes spawns its own shooter
 * ball copy under BallBasement. LevelChange removes the balls and, through DelayLevelChange, saves
 * progress, picks the next index and calls GetLevelInfo again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Holds the last LevelManager to run Awake; other classes reach GetLevelInfo and LevelChange
    /// through it.
    /// </summary>
    public static LevelManager Instance;
    /// <summary>
    /// Mode name of the loaded level. It is used three ways: as the Resources subfolder under
    /// Admin, as the prefix of the saved progress key, and as the saved completion key.
    /// </summary>
    public string m_Path;
    public GameObject ElementBasement;
    public GameObject ElementBasementMode4;
    int ind;
    public GameObject mainPrefab;
    public GameObject Elements;
    public GameObject BallPrefeb;
    /// <summary>
    /// Zero-based position of the current level among the assets loaded for m_Path; the on-screen
    /// number is this plus one.
    /// </summary>
    public int m_LevelIndex;
    string[] ballcolor;
    /// <summary>
    /// A new Ball is created per Admin entry in Classic, Expansion and GoRound, and per element in
    /// Termination. After a build this field holds the last one created, which becomes the
    /// shooter's OverPoint.
    /// </summary>
    public GameObject Ball;
    public GameObject mainObject;
    /// <summary>
    /// Number of black arcs in the first Termination stage; reset to zero at the start of every
    /// build.
    /// </summary>
    public int ColorCount;
    /// <summary>
    /// Number of holders built in Expansion, shown as text on the Ball.
    /// </summary>
    public int ElementCount;
    public GameObject BallEndPos;
    public GameObject textAnim;
    /// <summary>
    /// Set true when the first level of Classic or Termination shows its instructions; nothing in
    /// this class sets it back to false.
    /// </summary>
    public bool FirstTimeClick;
    ArcCollider2D ac;
    EdgeCollider2D edgeCollider;
    Vector2 off;
    /// <summary>
    /// Holders in build order for Termination and Expansion, where only index 0 starts active. The
    /// list is recreated empty on each build.
    /// </summary>
    public List<GameObject> StageObject;
    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Gives the arc image an EdgeCollider2D that follows its ArcCollider2D. It reuses an existing
    /// edge collider or adds one, then replaces that collider's points with what
    /// ArcCollider2D.getPoints returns for the collider's current offset. Callers run it last in
    /// each arc's setup, after radius, totalAngle and offsetRotation are assigned. gm must carry an
    /// ArcCollider2D, otherwise ac is null and the next line throws.
    /// </summary>
    public void ArcCollider(GameObject gm)
    {
        ac = gm.GetComponent<ArcCollider2D>();
        edgeCollider = ac.GetComponent<EdgeCollider2D>();
        // If the object has no EdgeCollider2D yet, one is added so the points assignment below
        // always has a target.
        if (edgeCollider == null)
        {
            ac.gameObject.AddComponent<EdgeCollider2D>();
            edgeCollider = ac.GetComponent<EdgeCollider2D>();
        }
        edgeCollider.points = ac.getPoints(edgeCollider.offset);
    }

    /// <summary>
    /// Tears down the current level and builds level Index of mode path. Teardown comes first, so
    /// nothing from the previous level stays in ElementBasement, ElementBasementMode4, BallBasement
    /// or the effects holder. BallCounter, ColorCount and ElementCount restart at zero. When Index
    /// is past the last asset, it shows the finish text instead of building. BallCounter grows by
    /// one per arc, so after a build it equals the total arc count: two elements with 3 and 4 arcs
    /// give 7.
    /// </summary>
    public void GetLevelInfo(string path, int Index)
    {
        PlayingScirpt.Instance.Tap = true;
        foreach (Transform item in GameManager.Instance.effect.transform)
        {
            Destroy(item.gameObject);
        }
        ElementCount = 0;
        StageObject = new List<GameObject>();
        // Destroy is deferred to the end of the frame, so childCount does not shrink during these
        // loops and GetChild(i) still reaches every child. The old objects still exist while the
        // new level is built in this same frame.
        for (int i = 0; i < BallManager.Instance.BallBasement.transform.childCount; i++)
        {
            Destroy(BallManager.Instance.BallBasement.transform.GetChild(i).transform.gameObject);
        }
        for (int j = 0; j < ElementBasement.transform.childCount; j++)
        {
            Destroy(ElementBasement.transform.GetChild(j).transform.gameObject);
        }
        for (int a = 0; a < ElementBasementMode4.transform.childCount; a++)
        {
            Destroy(ElementBasementMode4.transform.GetChild(a).transform.gameObject);
        }
        GameManager.Instance.BallCounter = 0;
        ColorCount = 0;
        m_Path = path;
        m_LevelIndex = Index;


        // Each TextAsset in Resources/Admin/<m_Path> is one level, and its position in this array
        // is the level index.
        UnityEngine.Object[] asset = Resources.LoadAll("Admin/" + m_Path, typeof(TextAsset));

        string levelJson = string.Empty;

        // An index equal to or past the asset count has no level to load; this includes a mode
        // folder that is empty or absent. In that case the finish text is shown, the player and
        // the level label are hidden, and nothing is built.
        if (asset.Length <= m_LevelIndex)
        {
            PlayingScirpt.Instance.FinishGametxt.gameObject.SetActive(true);
            GameManager.Instance.Player.SetActive(false);
            PlayingScirpt.Instance.Level.SetActive(false);
        }
        else
        {
            PlayingScirpt.Instance.FinishGametxt.gameObject.SetActive(false);
            PlayingScirpt.Instance.Level.SetActive(true);

            // Picks asset[m_LevelIndex]; the check above keeps the index in range, so levelJson is
            // always filled here.
            for (int a = 0; a < asset.Length; a++)
            {
                if (a == m_LevelIndex)
                {
                    TextAsset txt = (TextAsset)asset[a];
                    levelJson = txt.text;
                    break;
                }
            }
            textAnim.SetActive(false);
            // JsonUtility fills RootObject fields whose names match the JSON keys; keys that match
            // no field are ignored.
            RootObject levelData = JsonUtility.FromJson<RootObject>(levelJson);
            // The level label's first child shows the mode name.
            PlayingScirpt.Instance.Level.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = path;
            // Every mode branch builds the same arc pieces. They differ in which parent holds the
            // objects, where the Ball data is read from, whether stages are shown one at a time,
            // and which shooter prefab is spawned.
            if (m_Path == "Classic")
            {
                // Only the first Classic level shows the three-line instructions and sets
                // FirstTimeClick.
                if (m_LevelIndex == 0)
                {
                    textAnim.SetActive(true);
                    FirstTimeClick = true;
                    textAnim.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "        TAP ANYWHERE TO SHOOT";
                    textAnim.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = "    DON'T TOUCH <b><color=#DBB941FF> COLORED </color></b> SHELLS";
                    textAnim.transform.GetChild(2).GetComponent<UnityEngine.UI.Text>().text = "SUCCEED BY SHOOTING AT THE <b><color=#FF6000FF> MIDDLE </color></b>";
                }

                // Every child of the level label takes the mode's theme color, so each child must
                // have a Text component.
                foreach (var item in PlayingScirpt.Instance.Level.transform)
                {
                   ((Transform)item).GetComponent<UnityEngine.UI.Text>().color = GameManager.Instance.ClassicThemeclr;
                }
                // One Ball per Admin entry is placed in ElementBasement with the Classic shooter's
                // sprite color; its scale and tag stay as they are in BallPrefeb.
                for (int a = 0; a < levelData.Admin.Length; a++)
                {
                    ballcolor = levelData.Admin[a].Level.Ball.Color.Split(',');
                   
                    Ball = Instantiate(BallPrefeb, ElementBasement.transform);
                    Ball.name = "Ball";
                    Ball.GetComponent<UnityEngine.UI.Image>().color = BallManager.Instance.ClassicBall.GetComponent<SpriteRenderer>().color;
                   
                    // Each element becomes one holder whose RoundScript gets Spd and Speed from
                    // the JSON strings.
                    foreach (var Item in levelData.Admin[a].Level.Elements)
                    {
                      
                        GameObject main_element = Instantiate(mainPrefab, ElementBasement.transform);
                        main_element.name = "LevelEditor";
                        // Spd must be an integer string such as "1" or "-1"; Convert.ToInt32
                        // throws FormatException on text such as "1.5".
                        main_element.GetComponent<RoundScript>().spd = Convert.ToInt32(Item.RoundScript.Spd);
                        main_element.GetComponent<RoundScript>().Speed = float.Parse(Item.RoundScript.Speed, CultureInfo.InvariantCulture);
                        for (int j = 0; j < Item.ArcScript.Count; j++)
                        {
                            // Scale is "x,y,z" and Color is "r,g,b,a"; fewer parts than that throw
                            // IndexOutOfRangeException when indexed below.
                            string[] scale = Item.ArcScript[j].Scale.Split(',');
                            string[] color = Item.ArcScript[j].Color.Split(',');

                            // Each arc is an Elements instance under the holder. Its first child
                            // carries the RectTransform, Image and ArcCollider2D that are
                            // configured next.
                            GameObject new_element = Instantiate(Elements, main_element.transform);
                            new_element.name = "Element";
                            GameObject ui_element = new_element.transform.GetChild(0).transform.gameObject;

                            // InvariantCulture makes "0.8" parse as 0.8 even on devices whose
                            // locale uses a comma as decimal separator.
                            ui_element.transform.localScale = new Vector3(float.Parse(scale[0], CultureInfo.InvariantCulture), float.Parse(scale[1], CultureInfo.InvariantCulture), float.Parse(scale[2], CultureInfo.InvariantCulture));
                            // Only z comes from the JSON Rotation, in degrees; x and y are copied
                            // from the object's current world Euler angles.
                            ui_element.GetComponent<RectTransform>().localEulerAngles = new Vector3(ui_element.transform.eulerAngles.x, ui_element.transform.eulerAngles.y, float.Parse(Item.ArcScript[j].Rotation, CultureInfo.InvariantCulture));

                            ui_element.GetComponent<ArcCollider2D>().radius = float.Parse(Item.ArcScript[j].Radius, CultureInfo.InvariantCulture);
                            ui_element.GetComponent<ArcCollider2D>().totalAngle = float.Parse(Item.ArcScript[j].TotleAngle, CultureInfo.InvariantCulture);
                            ui_element.GetComponent<ArcCollider2D>().offsetRotation = Convert.ToInt32(Item.ArcScript[j].offsetRotation);
                            ui_element.GetComponent<Image>().fillAmount = float.Parse(Item.ArcScript[j].FillAmount, CultureInfo.InvariantCulture);
                            ui_element.GetComponent<Image>().color = new Color(float.Parse(color[0], CultureInfo.InvariantCulture), float.Parse(color[1], CultureInfo.InvariantCulture), float.Parse(color[2], CultureInfo.InvariantCulture), float.Parse(color[3], CultureInfo.InvariantCulture));
                            // A color equal to Color.black (0,0,0,1) stays black; any other color
                            // is replaced by the mode's theme color, so the JSON color only
                            // decides black or not. For example, "0,0,0,1" stays black, while
                            // "1,0,0,1" or "0,0,0,0.5" become the theme color.
                            if (ui_element.GetComponent<Image>().color != Color.black)
                            {
                                ui_element.GetComponent<Image>().color = GameManager.Instance.ClassicThemeclr;
                            }
                            // Run after scale, rotation and the ArcCollider2D fields of this arc
                            // are set.
                            ArcCollider(ui_element);
                            // Counted once per arc, across all elements and all Admin entries.
                            GameManager.Instance.BallCounter++;
             
                        }
                    }


                }
                // These assignments change the ClassicBall prefab itself before it is
                // instantiated. The spawned copy therefore starts with OverPoint set to the last
                // Ball built and EndPoint set to BallEndPos.
                BallManager.Instance.ClassicBall.GetComponent<ClassicBallController>().OverPoint = Ball;
                BallManager.Instance.ClassicBall.GetComponent<ClassicBallController>().EndPoint = BallEndPos;

                // The shooter is spawned at the prefab's own world position. It is then parented
                // under BallBasement, so the next teardown or LevelChange destroys it, and its
                // position is set again after parenting.
                GameObject ball = Instantiate(BallManager.Instance.ClassicBall, new Vector3(BallManager.Instance.ClassicBall.transform.position.x, BallManager.Instance.ClassicBall.transform.position.y, BallManager.Instance.ClassicBall.transform.position.z), Quaternion.identity);
                ball.transform.parent = BallManager.Instance.BallBasement.transform;
                ball.transform.position = BallManager.Instance.ClassicBall.transform.position;
            }
            else if (m_Path == "Termination")
            {
                // Only the first Termination level shows its three-line instructions and sets
                // FirstTimeClick.
                if (m_LevelIndex == 0)
                {
                    FirstTimeClick = true;
                    textAnim.SetActive(true);
                    textAnim.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "        TAP ANYWHERE TO SHOOT";
                    textAnim.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = "    DON'T TOUCH <b><color=#418DDBFF> COLORED </color></b> SHELLS";
                    textAnim.transform.GetChild(2).GetComponent<UnityEngine.UI.Text>().text = "    DESTROY ALL SHELLS TO ADVANCE";
                }
             
                foreach (var item in PlayingScirpt.Instance.Level.transform)
                {
                    ((Transform)item).GetComponent<UnityEngine.UI.Text>().color = GameManager.Instance.TerminationThemeclr;
                }
                for (int a = 0; a < levelData.Admin.Length; a++)
                {
                    // Termination reads a Ball per element rather than per entry, so every holder
                    // carries its own Ball.
                    foreach (var Item in levelData.Admin[a].Level.Elements)
                    {
                        GameObject main_element = Instantiate(mainPrefab, ElementBasement.transform);
                        main_element.name = "LevelEditor";
                      

                        ballcolor = Item.Ball.Color.Split(',');
                        string[] scale1 = Item.Ball.Scale.Split(',');
                        Ball = Instantiate(BallPrefeb, ElementBasement.transform);
                        Ball.name = "Ball";
                      
                        // The tag comes from JSON and decides the color: "Wall" takes the
                        // TerminationBall sprite color, and any other tag takes the theme color.
                        // Assigning a tag that is not defined in the project throws.
                        Ball.tag = Item.Ball.Tag.ToString();
                        Ball.transform.localScale = new Vector3(float.Parse(scale1[0], CultureInfo.InvariantCulture), float.Parse(scale1[1], CultureInfo.InvariantCulture), float.Parse(scale1[2], CultureInfo.InvariantCulture));

                        if (Ball.tag == "Wall")
                        {
                            Ball.GetComponent<UnityEngine.UI.Image>().color = BallManager.Instance.TerminationBall.GetComponent<SpriteRenderer>().color;
                        }
                        else
                        {
                            Ball.GetComponent<UnityEngine.UI.Image>().color = GameManager.Instance.TerminationThemeclr;
                        }
             

                        // Parented to the holder, the Ball turns along with the holder's
                        // RoundScript rotation.
                        Ball.transform.parent = main_element.transform;
                        for (int j = 0; j < Item.ArcScript.Count; j++)
                        {

                            // RoundScript values are set only while handling the first arc, so an
                            // element with no arcs keeps the prefab's spd and Speed.
                            if (j == 0)
                            {
                                main_element.GetComponent<RoundScript>().spd = Convert.ToInt32(Item.RoundScript.Spd);
                                main_element.GetComponent<RoundScript>().Speed = float.Parse(Item.RoundScript.Speed, CultureInfo.InvariantCulture);
                            }
                            

                            string[] scale = Item.ArcScript[j].Scale.Split(',');
                            string[] color = Item.ArcScript[j].Color.Split(',');

                            GameObject new_element = Instantiate(Elements, main_element.transform);
                            new_element.name = "Element";
                            GameObject ui_element = new_element.transform.GetChild(0).transform.gameObject;

                            ui_element.transform.localScale = new Vector3(float.Parse(scale[0], CultureInfo.InvariantCulture), float.Parse(scale[1], CultureInfo.InvariantCulture), float.Parse(scale[2], CultureInfo.InvariantCulture));
                            ui_element.GetComponent<RectTransform>().localEulerAngles = new Vector3(ui_element.transform.eulerAngles.x, ui_element.transform.eulerAngles.y, float.Parse(Item.ArcScript[j].Rotation, CultureInfo.InvariantCulture));

                            ui_element.GetComponent<ArcCollider2D>().radius = float.Parse(Item.ArcScript[j].Radius, CultureInfo.InvariantCulture);
                            ui_element.GetComponent<ArcCollider2D>().totalAngle = float.Parse(Item.ArcScript[j].TotleAngle, CultureInfo.InvariantCulture);
                            ui_element.GetComponent<ArcCollider2D>().offsetRotation = Convert.ToInt32(Item.ArcScript[j].offsetRotation);
                            ui_element.GetComponent<Image>().fillAmount = float.Parse(Item.ArcScript[j].FillAmount, CultureInfo.InvariantCulture);
                            ui_element.GetComponent<Image>().color = new Color(float.Parse(color[0], CultureInfo.InvariantCulture), float.Parse(color[1], CultureInfo.InvariantCulture), float.Parse(color[2], CultureInfo.InvariantCulture), float.Parse(color[3], CultureInfo.InvariantCulture));
                            if (ui_element.GetComponent<Image>().color != Color.black)
                            {
                                ui_element.GetComponent<Image>().color = GameManager.Instance.TerminationThemeclr;
                            }
                            ArcCollider(ui_element);
                          
                            GameManager.Instance.BallCounter++;
                           
                        }
                       
                        // Holders are kept in build order so that stages can be enabled one at a
                        // time.
                        StageObject.Add(main_element);
                    }
                }
                // Only the first stage stays active. The rest are deactivated in the frame they
                // were created, so their RoundScript Start, and the grow-in it starts, waits until
                // they are activated.
                for (int i = 0; i < StageObject.Count; i++)
                {
                    if (i == 0)
                    {
                        StageObject[i].SetActive(true);
                        // Counts black arcs in the first stage only. The walk starts at child 1
                        // because child 0 is that holder's Ball when mainPrefab has no children of
                        // its own, and each arc's first child holds the Image. A stage with a Ball
                        // and arcs colored black, theme and black gives ColorCount 2.
                        for (int j = 1; j < StageObject[i].transform.childCount; j++)
                        {
                            Debug.Log(StageObject[i].transform.GetChild(j).gameObject.name);
                            if (StageObject[i].transform.GetChild(j).transform.GetChild(0).gameObject.GetComponent<Image>().color == Color.black)
                            {
                                ColorCount++;
                            }
                        }
                    }
                    else
                    {
                        StageObject[i].SetActive(false);
                    }
                }
                // OverPoint is the Ball of the last element built, which belongs to the last
                // stage.
                BallManager.Instance.TerminationBall.GetComponent<TerminationBallController>().OverPoint = Ball;
                BallManager.Instance.TerminationBall.GetComponent<TerminationBallController>().EndPoint = BallEndPos;

                GameObject ball = Instantiate(BallManager.Instance.TerminationBall, new Vector3(BallManager.Instance.TerminationBall.transform.position.x, BallManager.Instance.TerminationBall.transform.position.y, BallManager.Instance.TerminationBall.transform.position.z), Quaternion.identity);
                ball.transform.parent = BallManager.Instance.BallBasement.transform;
                ball.transform.position = BallManager.Instance.TerminationBall.transform.position;
            }
            else if (m_Path == "Expansion")
            {
                // Expansion has no instructions text; it only applies its theme color to the level
                // label.
                foreach (var item in PlayingScirpt.Instance.Level.transform)
                {
                    ((Transform)item).GetComponent<UnityEngine.UI.Text>().color = GameManager.Instance.ExpansionThemeclr;
                }
                for (int a = 0; a < levelData.Admin.Length; a++)
                {
                    ballcolor = levelData.Admin[a].Level.Ball.Color.Split(',');

                    Ball = Instantiate(BallPrefeb, ElementBasement.transform);
                   
                    Ball.name = "Ball";
                    // As in Classic there is one Ball per Admin entry, but here the tag and scale
                    // come from the entry's Ball.
                    Ball.tag = levelData.Admin[a].Level.Ball.Tag.ToString();
                    string[] scale1 = levelData.Admin[a].Level.Ball.Scale.Split(',');
                    Ball.transform.localScale = new Vector3(float.Parse(scale1[0], CultureInfo.InvariantCulture), float.Parse(scale1[1], CultureInfo.InvariantCulture), float.Parse(scale1[2], CultureInfo.InvariantCulture));

                   
                    Ball.GetComponent<UnityEngine.UI.Image>().color = BallManager.Instance.ExpansionBall.GetComponent<SpriteRenderer>().color;


                    foreach (var Item in levelData.Admin[a].Level.Elements)
                    {

                        GameObject main_element = Instantiate(mainPrefab, ElementBasement.transform);
                        main_element.name = "LevelEditor";
                        main_element.GetComponent<RoundScript>().spd = Convert.ToInt32(Item.RoundScript.Spd);
                        main_element.GetComponent<RoundScript>().Speed = float.Parse(Item.RoundScript.Speed, CultureInfo.InvariantCulture);
                        for (int j = 0; j < Item.ArcScript.Count; j++)
                        {
                            string[] scale = Item.ArcScript[j].Scale.Split(',');
                            string[] color = Item.ArcScript[j].Color.Split(',');

                            GameObject new_element = Instantiate(Elements, main_element.transform);
                            new_element.name = "Element";
                            GameObject ui_element = new_element.transform.GetChild(0).transform.gameObject;

                            ui_element.transform.localScale = new Vector3(float.Parse(scale[0], CultureInfo.InvariantCulture), float.Parse(scale[1], CultureInfo.InvariantCulture), float.Parse(scale[2], CultureInfo.InvariantCulture));
                            ui_element.GetComponent<RectTransform>().localEulerAngles = new Vector3(ui_element.transform.eulerAngles.x, ui_element.transform.eulerAngles.y, float.Parse(Item.ArcScript[j].Rotation, CultureInfo.InvariantCulture));

                            ui_element.GetComponent<ArcCollider2D>().radius = float.Parse(Item.ArcScript[j].Radius, CultureInfo.InvariantCulture);
                            ui_element.GetComponent<ArcCollider2D>().totalAngle = float.Parse(Item.ArcScript[j].TotleAngle, CultureInfo.InvariantCulture);
                            ui_element.GetComponent<ArcCollider2D>().offsetRotation = Convert.ToInt32(Item.ArcScript[j].offsetRotation);
                            ui_element.GetComponent<Image>().fillAmount = float.Parse(Item.ArcScript[j].FillAmount, CultureInfo.InvariantCulture);
                            ui_element.GetComponent<Image>().color = new Color(float.Parse(color[0], CultureInfo.InvariantCulture), float.Parse(color[1], CultureInfo.InvariantCulture), float.Parse(color[2], CultureInfo.InvariantCulture), float.Parse(color[3], CultureInfo.InvariantCulture));
                            if (ui_element.GetComponent<Image>().color != Color.black)
                            {
                                ui_element.GetComponent<Image>().color = GameManager.Instance.ExpansionThemeclr;
                            }
                            ArcCollider(ui_element);
                            GameManager.Instance.BallCounter++;
                         
                        }
                       
                        StageObject.Add(main_element);
                        // ElementCount rises together with StageObject.Add, so after the build it
                        // equals StageObject.Count.
                        ElementCount++;
                    }


                }
                // Only the first holder starts active; the others wait to be activated.
                for (int i = 0; i < StageObject.Count; i++)
                {
                    if (i == 0)
                    {
                        StageObject[i].SetActive(true);
                    }
                    else
                    {
                        StageObject[i].SetActive(false);
                    }
                }
                BallManager.Instance.ExpansionBall.GetComponent<ExpansionBallController>().OverPoint = Ball;
                BallManager.Instance.ExpansionBall.GetComponent<ExpansionBallController>().EndPoint = BallEndPos;

                GameObject ball = Instantiate(BallManager.Instance.ExpansionBall, new Vector3(BallManager.Instance.ExpansionBall.transform.position.x, BallManager.Instance.ExpansionBall.transform.position.y, BallManager.Instance.ExpansionBall.transform.position.z), Quaternion.identity);
                ball.transform.parent = BallManager.Instance.BallBasement.transform;
                ball.transform.position = BallManager.Instance.ExpansionBall.transform.position;

                // The Ball's first child is enabled and shows ElementCount, so 3 elements show
                // "3". This uses the last Ball built, so with several Admin entries only that Ball
                // shows the count.
                Ball.transform.GetChild(0).gameObject.SetActive(true);
                Ball.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = ElementCount.ToString();
            }
            else if (m_Path == "GoRound")
            {
                // GoRound applies its theme color to the level label and shows no instructions.
                foreach (var item in PlayingScirpt.Instance.Level.transform)
                {
                    ((Transform)item).GetComponent<UnityEngine.UI.Text>().color = GameManager.Instance.GoRoundThemeclr;
                }
                for (int a = 0; a < levelData.Admin.Length; a++)
                {
                    ballcolor = levelData.Admin[a].Level.Ball.Color.Split(',');

                    // GoRound builds under ElementBasementMode4 instead of ElementBasement, and
                    // its holders are not staged: all of them stay active.
                    Ball = Instantiate(BallPrefeb, ElementBasementMode4.transform);
                    Ball.name = "Ball";
                    // The GoRound shooter's sprite and controller sit on its first child, not on
                    // the prefab root.
                    Ball.GetComponent<UnityEngine.UI.Image>().color = BallManager.Instance.GoRoundBall.transform.GetChild(0).GetComponent<SpriteRenderer>().color;

                    foreach (var Item in levelData.Admin[a].Level.Elements)
                    {

                        // The holder is kept in the mainObject field, which after the build refers
                        // to the last holder created.
                        mainObject = Instantiate(mainPrefab, ElementBasementMode4.transform);
                        mainObject.name = "LevelEditor";
                        mainObject.GetComponent<RoundScript>().spd = Convert.ToInt32(Item.RoundScript.Spd);
                        mainObject.GetComponent<RoundScript>().Speed = float.Parse(Item.RoundScript.Speed, CultureInfo.InvariantCulture);
                        for (int j = 0; j < Item.ArcScript.Count; j++)
                        {
                            string[] scale = Item.ArcScript[j].Scale.Split(',');
                            string[] color = Item.ArcScript[j].Color.Split(',');

                            GameObject new_element = Instantiate(Elements, mainObject.transform);
                            new_element.name = "Element";
                            GameObject ui_element = new_element.transform.GetChild(0).transform.gameObject;

                            ui_element.transform.localScale = new Vector3(float.Parse(scale[0], CultureInfo.InvariantCulture), float.Parse(scale[1], CultureInfo.InvariantCulture), float.Parse(scale[2], CultureInfo.InvariantCulture));
                            ui_element.GetComponent<RectTransform>().localEulerAngles = new Vector3(ui_element.transform.eulerAngles.x, ui_element.transform.eulerAngles.y, float.Parse(Item.ArcScript[j].Rotation, CultureInfo.InvariantCulture));

                            ui_element.GetComponent<ArcCollider2D>().radius = float.Parse(Item.ArcScript[j].Radius, CultureInfo.InvariantCulture);
                            ui_element.GetComponent<ArcCollider2D>().totalAngle = float.Parse(Item.ArcScript[j].TotleAngle, CultureInfo.InvariantCulture);
                            ui_element.GetComponent<ArcCollider2D>().offsetRotation = Convert.ToInt32(Item.ArcScript[j].offsetRotation);
                            ui_element.GetComponent<Image>().fillAmount = float.Parse(Item.ArcScript[j].FillAmount, CultureInfo.InvariantCulture);
                            ui_element.GetComponent<Image>().color = new Color(float.Parse(color[0], CultureInfo.InvariantCulture), float.Parse(color[1], CultureInfo.InvariantCulture), float.Parse(color[2], CultureInfo.InvariantCulture), float.Parse(color[3], CultureInfo.InvariantCulture));
                            if (ui_element.GetComponent<Image>().color != Color.black)
                            {
                                ui_element.GetComponent<Image>().color = GameManager.Instance.GoRoundThemeclr;
                            }
                            ArcCollider(ui_element);
                            GameManager.Instance.BallCounter++;
                            

                        }
                    }
                }
                // Only OverPoint is assigned for this mode, on the prefab's first child before the
                // copy is made.
                BallManager.Instance.GoRoundBall.transform.GetChild(0).GetComponent<GoRoundBallController>().OverPoint = Ball;
                GameObject ball = Instantiate(BallManager.Instance.GoRoundBall, new Vector3(BallManager.Instance.GoRoundBall.transform.position.x, BallManager.Instance.GoRoundBall.transform.position.y, BallManager.Instance.GoRoundBall.transform.position.z), Quaternion.identity);
                ball.transform.parent = BallManager.Instance.BallBasement.transform;
            }
            // Reached for any mode name that has a level at Index. A name matching none of the
            // four branches gets the old level cleared and nothing new built.
            GameManager.Instance.Player.SetActive(true);
            // The on-screen level number is one-based: Index 0 shows "1".
            PlayingScirpt.Instance.LevelIndex.text = (Index + 1).ToString();
        }
        // Runs on both paths, after the finish text or after a completed build.
        PlayingScirpt.Instance.ShowPlayingUI();
    }
    /// <summary>
    /// Ends the current level. It destroys the spawned shooter balls, sets BallManager.IsCollide,
    /// and starts DelayLevelChange. The arcs and Balls of the finished level are removed only
    /// later, by the GetLevelInfo teardown at the end of that delay.
    /// </summary>
    public void LevelChange()
    {
        for (int i = 0; i < BallManager.Instance.BallBasement.transform.childCount; i++)
        {
            Destroy(BallManager.Instance.BallBasement.transform.GetChild(i).transform.gameObject);

        }
        StartCoroutine(DelayLevelChange());
        BallManager.Instance.IsCollide = true;
    }

    /// <summary>
    /// Waits 0.6 s, then stores the highest level reached for the mode, as a one-based count, under
    /// the key m_Path + "_Level". If "3" is stored, finishing index 4 stores "5"; replaying index 1
    /// gives 2, which is not above 3, so the value stays. Convert.ToInt32 throws FormatException if
    /// the stored text is not an integer.
    /// </summary>
    IEnumerator DelayLevelChange()
    {
        yield return new WaitForSeconds(0.6f);
        string OldLevel = DatabaseScript.GetDataWithoutKey(m_Path + "_Level");
        if (OldLevel == string.Empty)
        {
            DatabaseScript.SetDataWithoutKey(m_Path + "_Level", (m_LevelIndex+1).ToString(),true);
        }
        else
        {
            if (m_LevelIndex + 1 > Convert.ToInt32(OldLevel))
            {
                DatabaseScript.SetDataWithoutKey(m_Path + "_Level", (m_LevelIndex + 1).ToString(),true);
            }
        }
        // Assets are loaded again only to learn how many levels the mode has.
        UnityEngine.Object[] asset = Resources.LoadAll("Admin/" + m_Path, typeof(TextAsset));
        // On the last level (index >= count - 1), play wraps to index 0; otherwise the next index
        // follows. With 10 levels, finishing index 9 reloads index 0, and finishing index 4 loads
        // index 5.
        if (m_LevelIndex >= asset.Length - 1)
        {
            // Each of the four known modes is flagged complete by saving "True" under the bare
            // mode name; any other name saves no flag but still wraps to 0.
            if (m_Path == "Classic")
            {
                m_Path = "Classic";
                DatabaseScript.SetDataWithoutKey(m_Path, "True",true);
            }
            else if (m_Path == "Expansion")
            {
                m_Path = "Expansion";
                DatabaseScript.SetDataWithoutKey(m_Path, "True", true);
            }
            else if (m_Path == "GoRound")
            {
                m_Path = "GoRound";
                DatabaseScript.SetDataWithoutKey(m_Path, "True", true);
            }
            else if (m_Path == "Termination")
            {
                m_Path = "Termination";
                DatabaseScript.SetDataWithoutKey(m_Path, "True", true);
            }
            m_LevelIndex = 0;
        }
        else
        {
            m_LevelIndex++;
        }
        // Rebuilds the scene, which also clears the finished level's arcs and Balls.
        GetLevelInfo(m_Path, m_LevelIndex);
    }

    #region Json Data Management
    /// <summary>
    /// Shape of one level file as read by JsonUtility. Field names must match the JSON keys
    /// exactly, including TotleAngle and offsetRotation. Every number is stored as a string that
    /// GetLevelInfo parses with InvariantCulture. Admin is an array of entries, each with one
    /// Level.
    /// </summary>
    [System.Serializable]
    public struct RootObject
    {
        public ArrayEntry[] Admin;

        [System.Serializable]
        public struct ArrayEntry
        {
            public Level Level;
        }

        [System.Serializable]
        public class Level
        {
            /// <summary>
            /// Level-wide Ball, read by Classic, Expansion and GoRound; Termination reads
            /// Element.Ball instead.
            /// </summary>
            public Ball Ball;
            public List<Element> Elements;
        }

        [System.Serializable]
        public class Ball
        {
            public string Position;
            /// <summary>
            /// Scale is "x,y,z" and Color is "r,g,b,a"; Tag must be a tag defined in the project
            /// when a mode assigns it.
            /// </summary>
            public string Scale;
            public string Tag;
            public string Color;
        }
        [System.Serializable]
        public class Element
        {
            /// <summary>
            /// Per-element Ball, read only in Termination.
            /// </summary>
            public Ball Ball;
            public RoundScript RoundScript;
            public List<ArcScript> ArcScript;
        }
        [System.Serializable]
        public class RoundScript
        {
            public string Type;
            public string Speed;
            /// <summary>
            /// Spd is parsed as an integer and Speed as a float before they go to the holder's
            /// RoundScript.
            /// </summary>
            public string Spd;
        }

        [System.Serializable]
        public class ArcScript
        {
            /// <summary>
            /// Color needs four comma-separated parts and Scale three; Rotation is the z angle in
            /// degrees.
            /// </summary>
            public string Color;
            public string FillAmount;
            public string TotleAngle;
            public string offsetRotation;
            public string Radius;
            public string Smoothness;
            public string Scale;
            public string Rotation;
        }
    }

    #endregion
}
