/*
 * Keeps the list of placed builds and counts the ready stores each frame. Every spawnSeconds it
 * spawns one shopper for each open build that isn't environment. In idle mode, a permitted click
 * selects the first build whose rect contains the point, or else the nearest shopper within
 * pickDistance.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuildManager : MonoBehaviour
{
    public List<Build> builds = new List<Build>();
    public Build buildSelected;
    public People peopleSelected;
    public int buildStoreCompleted;
    public int creditsBank = 30000;
    public int weekJuros;

    public float spawnSeconds = 4f;
    public float pickDistance = 30f;

    private UserInterface _userInterface;
    private GameManager _gameManager;
    private float spawnTimer;

    private void Awake()
    {
        _userInterface = GetComponent<UserInterface>();
        _gameManager = GetComponent<GameManager>();
    }

    private void Update()
    {
        buildStoreCompleted = builds.FindAll(b => b.buildType == Build.BuildTypeStyle.store && b.buildStatus == Build.BuildStatusType.ready).Count;

        spawnTimer += Time.deltaTime;
        if (spawnTimer >= spawnSeconds)
        {
            // Subtracting rather than zeroing keeps the leftover time: 4.03 leaves 0.03 toward the
            // next spawn.
            spawnTimer -= spawnSeconds;
            foreach (Build b in builds)
            {
                if (b.buildType != Build.BuildTypeStyle.environment && b.isOpen)
                    spawnPeople(b);
            }
        }

        if (Input.GetMouseButtonDown(0) && _userInterface.mouseOrTouchPermission() && _gameManager.playerStatus == GameManager.PlayerStatusType.idle)
            worldClick(Camera.main.ScreenToWorldPoint(Input.mousePosition));
    }

    /// <summary>
    /// The previous build's outline is switched off before the new one's is switched on, so only
    /// one shows, and then the UI is notified. b must not be null.
    /// </summary>
    public void selectTheBuild(Build b)
    {
        if (buildSelected != null)
            buildSelected.properties.lineToMark.enabled = false;
        b.properties.lineToMark.enabled = true;
        buildSelected = b;
        _userInterface.buildOnSelectedEvent();
    }

    private void spawnPeople(Build b)
    {
        People people = new GameObject("People").AddComponent<People>();
        people.target = b;
        people.interesting = b.properties.category;
        // Random.Range with int bounds excludes the maximum, so the x is either 0 or Screen.width:
        // the left or right edge.
        float edgeX = Random.Range(0, 2) == 0 ? 0 : Screen.width;
        people.thisTransform.position = new Vector3(edgeX, Random.Range(0f, Screen.height));
    }

    private void worldClick(Vector3 point)
    {
        foreach (Build b in builds)
        {
            // Size is scaled by 40 around the build's position, so a 2x1 build covers 80x40. The
            // first build in the list that contains the point wins.
            Vector2 size = b.properties.size * 40;
            Vector3 center = b.transform.position;
            if (new Rect(center.x - size.x / 2, center.y - size.y / 2, size.x, size.y).Contains(point))
            {
                selectTheBuild(b);
                return;
            }
        }

        // Starting best at pickDistance (30) ignores shoppers farther away, and <= lets a later
        // shopper at equal distance win. With none in range, the selection is cleared to null.
        People nearest = null;
        float best = pickDistance;
        foreach (People people in FindObjectsOfType<People>())
        {
            float distance = Vector3.Distance(people.thisTransform.position, point);
            if (distance <= best)
            {
                best = distance;
                nearest = people;
            }
        }
        peopleSelected = nearest;
    }
}
