/// <summary>
/// Object tree that XmlSerializer fills from the locale_en resource in MainGame.createScene. Each
/// class maps one element, and each public field maps a child element of the same name. Game code
/// reads the strings through the static MainGame.locale.
/// </summary>
public class Locale
{
    public LocaleGameplay gameplay;
    public LocaleMainMenu mainmenu;
}

public class LocaleGameplay
{
    public LocaleGeneral general;
    public LocaleMenus menus;
}

public class LocaleGeneral
{
    public string money_symbol;
    /// <summary>
    /// XmlSerializer reads each string array as child elements named string, by default.
    /// </summary>
    public string[] buildtypes, alerts, chats, buildtrouble, buildstatus, months, weekday, missions, researches;
    public LocaleTutorial[] tutoriais;
    public LocaleBuilds builds;
}

public class LocaleTutorial
{
    public string button, title, content;
}

public class LocaleBuilds
{
    /// <summary>
    /// Indexed by BuildProperties.id to name every build, environment and service entries as well
    /// as stores.
    /// </summary>
    public string[] stores;
}

public class LocaleMenus
{
    public LocaleMenusGeneral general;
    public LocaleBuildMode build_mode;
    public LocaleBoxes boxes;
}

public class LocaleMenusGeneral
{
    public string alert, yes, no, build, info, setting, type, employees, customers_inside, stock, conservation, cost, size;
}

public class LocaleBuildMode
{
    public string sales, collect, collecting, info, hire, hiring, max_hire, restock, restocking, upgrade, upgrading,
        reform, reforming, stores, environment, services;
}

public class LocaleBoxes
{
    public string help, missions, demo_version, nomissions, period, total_employees_cost, price, security, this_month,
        fire_employee, close_destroy, trees, total_wages, total_tax, max_upgrade, upgrade_locked, research, researching,
        research_unavailable, bank, lending_unavailable, lending_inprogress, contracts, empty, exit_menu, buy;
    /// <summary>
    /// Unlike the single strings above, this is a list of entries.
    /// </summary>
    public string[] upgrades;
}

public class LocaleMainMenu
{
    public LocaleMainMenuGeneral general;
}

public class LocaleMainMenuGeneral
{
    public string full_version, save;
}
