/*
 * Holds the player mode and edition flags and saves the game. saveCall starts a coroutine that
 * snapshots money, the clock and each build into a SaveGame, serializes it as XML on the next
 * frame and writes save.xml to persistentDataPath on the frame after. isSaving reports true from
 * the start of the coroutine until the write ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

public class GameManager : MonoBehaviour
{
    public enum PlayerStatusType { idle, building }
    public enum BuildStyleType { demo, full }
    public enum InputStyleType { mobile }

    public PlayerStatusType playerStatus;
    public BuildStyleType buildType = BuildStyleType.demo;
    public InputStyleType inputType = InputStyleType.mobile;

    private BuildManager _buildManager;
    private bool saving;

    /// <summary>
    /// A saved build records its catalogue id, x/y position and runtime state, but not its upgrade
    /// levels.
    /// </summary>
    public class SaveBuild
    {
        public int id;
        public float x, y;
        public Build.BuildStatusType status;
        public int employeesHided, stock, conservation, vault;
    }

    public class SaveGame
    {
        public int money, hour, day, weekday, month, year;
        public List<SaveBuild> builds = new List<SaveBuild>();
    }

    private void Awake()
    {
        _buildManager = GetComponent<BuildManager>();
    }

    public bool isSaving()
    {
        return saving;
    }

    public void saveCall()
    {
        StartCoroutine(save());
    }

    private IEnumerator save()
    {
        saving = true;
        // The snapshot is taken one frame after saveCall, not within it.
        yield return null;
        SaveGame data = new SaveGame { money = MainGame.globalMoney, hour = TimerManager.hour, day = TimerManager.day,
            weekday = TimerManager.weekday, month = TimerManager.month, year = TimerManager.year };
        foreach (Build b in _buildManager.builds)
        {
            data.builds.Add(new SaveBuild { id = b.properties.id, x = b.transform.position.x, y = b.transform.position.y,
                status = b.buildStatus, employeesHided = b.employeesHided, stock = b.stock, conservation = b.conservation, vault = b.vault });
        }
        // Buffering in memory lets the file be written in a single call on a later frame.
        MemoryStream xml = new MemoryStream();
        new XmlSerializer(typeof(SaveGame)).Serialize(xml, data);
        // Serializing and writing take a frame each, so neither holds up a frame on its own.
        yield return null;
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "save.xml"), xml.ToArray());
        saving = false;
    }
}
