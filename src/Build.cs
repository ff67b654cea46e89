/*
 * BuildProperties holds a building's catalogue data from XML, and Build is a placed building that
 * runs on it. Update advances the status timers and resets monthly sales. Shoppers call sale, and
 * each player action charges globalMoney at once, then finishes after actionTime in a coroutine
 * that raises a busy flag meanwhile. Upgrade levels sit in a shared array, and each level indexes
 * the per-level arrays of the properties.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The stock, prices and employees arrays are indexed by upgrade level, with level 0 as the base.
/// The XmlIgnore fields are assigned at runtime.
/// </summary>
public class BuildProperties
{
    public int id;
    public int cost;
    public Build.BuildCategory category;
    public bool isDailyStore;
    public Vector2 size;
    public int[] stock;
    public int[] prices;
    public int[] employees;
    public int employeeCost;
    public bool canFireEmployee;
    public float timeToPrepare;

    [XmlIgnore]
    public Texture2D ico;
    [XmlIgnore]
    public Transform topIconPosition;
    [XmlIgnore]
    public Renderer lineToMark;

    /// <summary>
    /// MemberwiseClone is shallow: the clone shares the level arrays with the source, but reference
    /// fields reassigned on the clone leave the source untouched.
    /// </summary>
    public BuildProperties clone()
    {
        return (BuildProperties)MemberwiseClone();
    }
}

public class Build : MonoBehaviour
{
    public enum BuildTypeStyle { store, environment, service }
    public enum BuildCategory { food, eletronics, clothing, entertainment, drink, perfume }
    public enum BuildStatusType { preparing, ready, reforming, investigation }
    public enum upgradeType { stock, employee, security, price }

    public BuildProperties properties;
    public BuildTypeStyle buildType;
    public BuildStatusType buildStatus;
    public List<People> clients_inside = new List<People>();

    public int employeesHided;
    public int maxEmployees;
    public int stock;
    public int maxStock;
    public int conservation = 100;
    public int vault;
    public int productPrice;
    public int localSecurity;
    public int SalesMonth;
    public int TotalSales;
    public float timeStartConstruct;

    public bool isCollecting;
    public bool isHiring;
    public bool isRestocking;
    public bool isFiring;
    public bool upgradingStock;
    public bool upgradingEmployee;
    public bool upgradingSecurity;
    public bool upgradingPrice;

    public float actionTime = 3f;

    private BuildManager _buildManager;
    /// <summary>
    /// upgradeAttributes uses slots 2, 3, 7 and 8 of these nine.
    /// </summary>
    private int[] levels = new int[9];
    /// <summary>
    /// Starts at 0, so the first Update against month 3 resets SalesMonth.
    /// </summary>
    private int salesMonthOf;

    public bool isOpen
    {
        get
        {
            // Day is the hour range [6, 18) by default. A daily store is open only during the day
            // and any other only outside it, and both need ready status and at least one employee.
            bool dayTime = TimerManager.hour >= MainGame.morningHour && TimerManager.hour < MainGame.sunshineHour;
            return buildStatus == BuildStatusType.ready && employeesHided > 0 && dayTime == properties.isDailyStore;
        }
    }

    /// <summary>
    /// Trouble codes are checked in priority order: no employees 3, conservation below 20 gives 2,
    /// a store with no stock gives 1. A store with no staff and no stock therefore reports 3, and
    /// environment builds never report trouble.
    /// </summary>
    public int haveTrouble
    {
        get
        {
            if (buildType == BuildTypeStyle.environment)
                return 0;
            if (employeesHided == 0)
                return 3;
            if (conservation < 20)
                return 2;
            if (buildType == BuildTypeStyle.store && stock == 0)
                return 1;
            return 0;
        }
    }

    private void Awake()
    {
        _buildManager = FindObjectsOfType<BuildManager>()[0];
    }

    private void Update()
    {
        // All three states share one start time. With timeToPrepare 10, a build is ready 10 s
        // after placement, a reform finishes 20 s after callToReform, and an investigation 30 s
        // after its start.
        float passed = Time.time - timeStartConstruct;
        if (buildStatus == BuildStatusType.preparing && passed >= properties.timeToPrepare)
        {
            buildStatus = BuildStatusType.ready;
        }
        else if (buildStatus == BuildStatusType.reforming && passed >= properties.timeToPrepare * 2)
        {
            buildStatus = BuildStatusType.ready;
            conservation = 100;
        }
        else if (buildStatus == BuildStatusType.investigation && passed >= properties.timeToPrepare * 3)
        {
            buildStatus = BuildStatusType.ready;
        }

        if (TimerManager.month != salesMonthOf)
        {
            salesMonthOf = TimerManager.month;
            SalesMonth = 0;
        }
    }

    /// <summary>
    /// Stores need stock and use one unit per sale; services sell without stock. Conservation drops
    /// by 2 per sale, floored at 0, so 50 sales take it from 100 to 0.
    /// </summary>
    public void sale()
    {
        if (buildType == BuildTypeStyle.store)
        {
            if (stock <= 0)
                return;
            stock--;
        }
        vault += productPrice;
        SalesMonth += productPrice;
        TotalSales += productPrice;
        conservation = Mathf.Max(conservation - 2, 0);
    }

    public int[] getAll()
    {
        return levels;
    }

    /// <summary>
    /// The vault is paid out at once; the coroutine only holds isCollecting for actionTime.
    /// </summary>
    public void callCollect()
    {
        MainGame.globalMoney += vault;
        vault = 0;
        StartCoroutine(collecting());
    }

    private IEnumerator collecting()
    {
        isCollecting = true;
        yield return new WaitForSeconds(actionTime);
        isCollecting = false;
    }

    /// <summary>
    /// The 100 is paid up front, and the employee is added only after actionTime.
    /// </summary>
    public void callHireEmployee()
    {
        MainGame.globalMoney -= 100;
        StartCoroutine(hiring());
    }

    private IEnumerator hiring()
    {
        isHiring = true;
        yield return new WaitForSeconds(actionTime);
        employeesHided++;
        isHiring = false;
    }

    public void callRestock()
    {
        // Each missing unit costs a third of the base price, using integer division. With
        // prices[0] 30, maxStock 50 and stock 10, that is 10 × 40 = 400.
        MainGame.globalMoney -= (properties.prices[0] / 3) * (maxStock - stock);
        StartCoroutine(restocking());
    }

    private IEnumerator restocking()
    {
        isRestocking = true;
        yield return new WaitForSeconds(actionTime);
        stock = maxStock;
        isRestocking = false;
    }

    /// <summary>
    /// Restarting timeStartConstruct lets Update end the reform after twice timeToPrepare and
    /// restore conservation to 100.
    /// </summary>
    public void callToReform()
    {
        MainGame.globalMoney -= properties.cost / 2;
        buildStatus = BuildStatusType.reforming;
        timeStartConstruct = Time.time;
    }

    public void fireEmployee()
    {
        MainGame.globalMoney -= properties.employeeCost / 2;
        StartCoroutine(firing());
    }

    private IEnumerator firing()
    {
        isFiring = true;
        yield return new WaitForSeconds(actionTime);
        employeesHided--;
        isFiring = false;
    }

    /// <summary>
    /// The price rises with the level: 1000 for the first upgrade of a slot, then 2000 for the
    /// second.
    /// </summary>
    public void upgradeAttributes(upgradeType t)
    {
        // getAll() slots of each upgradeType: stock 2, employee 8, security 7, price 3
        int slot = new int[] { 2, 8, 7, 3 }[(int)t];
        MainGame.globalMoney -= 1000 * (levels[slot] + 1);
        StartCoroutine(upgrading(t, slot));
    }

    private IEnumerator upgrading(upgradeType t, int slot)
    {
        setUpgrading(t, true);
        yield return new WaitForSeconds(actionTime);
        // The level rises only after the delay. The new value is then read at that index, so level
        // 1 reads properties.stock[1], and each array needs an entry for every level reached.
        // Security stores the level itself.
        int level = ++levels[slot];
        switch (t)
        {
            case upgradeType.stock:
                maxStock = properties.stock[level];
                break;
            case upgradeType.employee:
                maxEmployees = properties.employees[level];
                break;
            case upgradeType.security:
                localSecurity = level;
                break;
            case upgradeType.price:
                productPrice = properties.prices[level];
                break;
        }
        setUpgrading(t, false);
    }

    private void setUpgrading(upgradeType t, bool value)
    {
        switch (t)
        {
            case upgradeType.stock: upgradingStock = value; break;
            case upgradeType.employee: upgradingEmployee = value; break;
            case upgradeType.security: upgradingSecurity = value; break;
            case upgradeType.price: upgradingPrice = value; break;
        }
    }

    /// <summary>
    /// Refunds half the cost and drops the build from every list and selection that holds it. The
    /// ConstructManager lists are rebuilt each Update, and removing it here keeps them from holding
    /// it until then.
    /// </summary>
    public void destroyBuild()
    {
        MainGame.globalMoney += properties.cost / 2;

        ConstructManager constructManager = _buildManager.GetComponent<ConstructManager>();
        _buildManager.builds.Remove(this);
        constructManager.in_construction.Remove(this);
        constructManager.in_investigation.Remove(this);
        constructManager.having_trouble.Remove(this);
        constructManager.have_money.Remove(this);
        if (_buildManager.buildSelected == this)
            _buildManager.buildSelected = null;

        // Shoppers heading to or inside this build leave, so none keeps it as a target after it is
        // destroyed.
        foreach (People people in FindObjectsOfType<People>())
        {
            if (people.target == this)
                people.leave();
        }

        Destroy(properties.topIconPosition.gameObject);
        Destroy(gameObject);
    }
}
