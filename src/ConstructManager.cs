/*
 * Reads the builds catalogue from XML into three arrays of inactive Build entries. While in
 * building mode, a permitted click moves previewPoint. constructByTouch pays for the chosen entry
 * in buildData, places a live copy at previewPoint and returns to idle. Each Update rebuilds the
 * four status lists from BuildManager.builds.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

public class ConstructManager : MonoBehaviour
{
    /// <summary>
    /// The root element is builds, holding three arrays whose items are build elements.
    /// </summary>
    [XmlRoot("builds")]
    public class Catalogue
    {
        [XmlArrayItem("build")]
        public BuildProperties[] stores;
        [XmlArrayItem("build")]
        public BuildProperties[] environment;
        [XmlArrayItem("build")]
        public BuildProperties[] services;
    }

    public Build[] stores;
    public Build[] environment;
    public Build[] services;
    public Build buildData;
    public Vector3 previewPoint;

    public List<Build> in_construction = new List<Build>();
    public List<Build> in_investigation = new List<Build>();
    public List<Build> having_trouble = new List<Build>();
    public List<Build> have_money = new List<Build>();

    private BuildManager _buildManager;
    private GameManager _gameManager;
    private UserInterface _userInterface;

    private void Awake()
    {
        _buildManager = GetComponent<BuildManager>();
        _gameManager = GetComponent<GameManager>();
        _userInterface = GetComponent<UserInterface>();

        XmlSerializer serializer = new XmlSerializer(typeof(Catalogue));
        Catalogue catalogue = (Catalogue)serializer.Deserialize(new StringReader(Resources.Load<TextAsset>("builds").text));
        stores = loadEntries(catalogue.stores, Build.BuildTypeStyle.store);
        environment = loadEntries(catalogue.environment, Build.BuildTypeStyle.environment);
        services = loadEntries(catalogue.services, Build.BuildTypeStyle.service);

        // The preview starts at the screen centre, such as (640, 400) for 1280x800.
        previewPoint = new Vector3(Screen.width / 2, Screen.height / 2);
    }

    // Catalogue entries live on inactive objects, like prefabs: never updated, not in the world
    private Build[] loadEntries(BuildProperties[] list, Build.BuildTypeStyle type)
    {
        Build[] entries = new Build[list.Length];
        for (int i = 0; i < list.Length; i++)
        {
            // Names for all three kinds come from the locale stores array indexed by id, so every
            // id must index that array.
            string buildName = MainGame.locale.gameplay.general.builds.stores[list[i].id];
            GameObject entryObject = new GameObject(buildName);
            entryObject.SetActive(false);
            entries[i] = entryObject.AddComponent<Build>();
            entries[i].properties = list[i];
            entries[i].buildType = type;
            // Each entry gets a blank 64x64 icon named after the build.
            list[i].ico = new Texture2D(64, 64);
            list[i].ico.name = buildName;
        }
        return entries;
    }

    private void Update()
    {
        if (_gameManager.playerStatus == GameManager.PlayerStatusType.building && Input.GetMouseButtonDown(0) && _userInterface.mouseOrTouchPermission())
            previewPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        List<Build> builds = _buildManager.builds;
        // The lists are rebuilt every frame, so anything added to them elsewhere lasts one frame
        // at most. Both preparing and reforming count as under construction.
        in_construction = builds.FindAll(b => b.buildStatus == Build.BuildStatusType.preparing || b.buildStatus == Build.BuildStatusType.reforming);
        in_investigation = builds.FindAll(b => b.buildStatus == Build.BuildStatusType.investigation);
        having_trouble = builds.FindAll(b => b.haveTrouble > 0);
        have_money = builds.FindAll(b => b.vault > 0);
    }

    public void stopConstruct()
    {
        buildData = null;
    }

    /// <summary>
    /// buildData must be set; its full cost is charged here.
    /// </summary>
    public void constructByTouch()
    {
        MainGame.globalMoney -= buildData.properties.cost;

        GameObject buildObject = new GameObject(buildData.gameObject.name);
        buildObject.transform.position = previewPoint;
        Build build = buildObject.AddComponent<Build>();
        build.buildType = buildData.buildType;
        // The clone gives this build its own outline renderer and top marker without overwriting
        // the catalogue entry's fields; the level arrays stay shared.
        build.properties = buildData.properties.clone();
        build.properties.lineToMark = buildObject.AddComponent<Renderer>();
        build.properties.lineToMark.enabled = false;
        build.properties.topIconPosition = new GameObject(buildObject.name + " top").transform;
        // size.y × 20 is half the height of the ×40 rect BuildManager uses for clicks, so the
        // marker sits 10 above the top edge. With size.y 2, that is 50 above the centre.
        build.properties.topIconPosition.position = previewPoint + new Vector3(0, build.properties.size.y * 20 + 10);

        // The build starts at level 0 with full stock. employeesHided stays 0, so it reports
        // trouble 3 and stays closed until someone is hired.
        build.stock = build.maxStock = build.properties.stock[0];
        build.productPrice = build.properties.prices[0];
        build.maxEmployees = build.properties.employees[0];
        build.timeStartConstruct = Time.time;

        _buildManager.builds.Add(build);
        buildData = null;
        // Leaves building mode and selects the new build so its menu opens.
        _gameManager.playerStatus = GameManager.PlayerStatusType.idle;
        _buildManager.selectTheBuild(build);
    }
}
