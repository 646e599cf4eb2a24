/*
 * Coordinates the Indian dish stations. It passes instant cooking and upgrades on to the machines,
 * turns on auto-serve for items and holders, triggers auto-serving of ready items, and places each
 * new item on the first free holder of its type. Single references are null-checked, so a scene
 * can leave a station out. Holder arrays are looped over directly, so they must be assigned, even
 * if empty. Every placement method works the same way: the first holder in index order whose
 * isFree is set gets the object, and if no holder is free the object is destroyed. Clicks on items
 * are passed to the GameManager.
 */
using Managers;
using UnityEngine;

public class IndianDishesHolderManager : MonoBehaviour
{
    [Header("Manager")]
    public GameManager gameManager;

    [Header("Scripts")]
    public GolGappyMaker golGappyMaker;
    public Tandoor tandoor;
    public SugerCan_JuiceGlass sugerCan_JuiceGlass;
    public Chatti_Lassi chatti_Lassi;
    public Glass_Lassi glass_Lassi;
    public GolGappy golGappy_Script;
    public Nan nan;

    /// <summary>
    /// Placement targets, each scanned from index 0 upward.
    /// </summary>
    public GolGappyHolder[] golGappyHolders;
    public GlassHolder_Lassi[] glassHolder_Lassi;
    public NanHolder[] nanHolder;
    public HummusHolder[] hummusHolder;

    public HummusMaking hummus;
    public GlassHolder_SugerCane[] holder_SugerCanes;
    public CoffeeHolder[] holder_Coffee;

    public SugerCaneMachine sugerCaneMachine;
    public CoffeeMachine sugerCoffeeMachine;
    public CoffeeCup coffeeCup;
    public Hummus hummusInts;
    Object golGappy;


    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Each of the six machine references is optional, and a null one is skipped.
    /// </summary>
    public void activeInstantCooking()
    {
        if (golGappyMaker != null)
        {
            golGappyMaker.activeInstantCooking();
        }
        if (chatti_Lassi != null)
        {
            chatti_Lassi.activeInstantCooking();
        }
        if (tandoor != null)
        {
            tandoor.activeInstantCooking();
        }

        if (hummus != null)
        {
            hummus.activeInstantCooking();
        }
        if (sugerCaneMachine != null)
        {
            sugerCaneMachine.activeInstantCooking();
        }
        if (sugerCoffeeMachine != null)
        {
            sugerCoffeeMachine.activeInstantCooking();
        }
    }
    /// <summary>
    /// Some components are switched through autoServePowerUpisActive. The coffee cup and hummus
    /// only get their isAutoServeOn flag set.
    /// </summary>
    public void autoServePowerUpisActive()
    {
        if (glass_Lassi != null)
        {
            glass_Lassi.autoServePowerUpisActive();
        }
        if (golGappy_Script != null)
        {
            golGappy_Script.autoServePowerUpisActive();
        }
        if (sugerCan_JuiceGlass != null)
        {
            sugerCan_JuiceGlass.autoServePowerUpisActive();
        }
        if (nan != null)
        {
            nan.autoServePowerUpisActive();
        }

        // From here every element of each holder array is called. A null array here would throw
        // before the later flags are set.
        for (int i = 0; i < nanHolder.Length; i++)
        {
            nanHolder[i].autoServePowerUpisActive();
        }

        for (int i = 0; i < holder_Coffee.Length; i++)
        {
            holder_Coffee[i].autoServePowerUpisActive();
        }
        for (int i = 0; i < holder_SugerCanes.Length; i++)
        {
            holder_SugerCanes[i].autoServePowerUpisActive();
        }

        for (int i = 0; i < golGappyHolders.Length; i++)
        {
            golGappyHolders[i].autoServePowerUpisActive();
        }

        for (int i = 0; i < glassHolder_Lassi.Length; i++)
        {
            glassHolder_Lassi[i].autoServePowerUpisActive();
        }

        // The flag is set directly here, not through a method call.
        if (coffeeCup != null)
        {
            coffeeCup.isAutoServeOn = true;
        }

        if (hummusInts != null)
        {
            hummusInts.isAutoServeOn = true;
        }
    }
    /// <summary>
    /// Serving runs in a fixed order: lassi, gol gappy, sugar cane, nan, then coffee holders.
    /// </summary>
    public void serveReadyItems()
    {
        for (int i = 0; i < glassHolder_Lassi.Length; i++)
        {
            glassHolder_Lassi[i].serveItemAuto();
        }

        for (int i = 0; i < golGappyHolders.Length; i++)
        {
            golGappyHolders[i].serveItemAuto();
        }
        for (int i = 0; i < holder_SugerCanes.Length; i++)
        {
            holder_SugerCanes[i].serveItemAuto();
        }
        for (int i = 0; i < nanHolder.Length; i++)
        {
            nanHolder[i].serveItemAuto();
        }
        for (int i = 0; i < holder_Coffee.Length; i++)
        {
            holder_Coffee[i].serveItemAuto();
        }
    }
    /// <summary>
    /// The three null-checked machines are upgraded first, then each element of five holder arrays.
    /// </summary>
    public void upgradeItems()
    {
        if (golGappyMaker != null)
        {
            golGappyMaker.upgradeItem();
        }
        if (chatti_Lassi != null)
        {
            chatti_Lassi.upgradeItem();
        }
        if (tandoor != null)
        {
            tandoor.upgradeItem();
        }

        for (int i = 0; i < golGappyHolders.Length; i++)
        {
            golGappyHolders[i].upgradeItem();
        }
        for (int i = 0; i < glassHolder_Lassi.Length; i++)
        {
            glassHolder_Lassi[i].upgradeItem();
        }
        for (int i = 0; i < holder_SugerCanes.Length; i++)
        {
            holder_SugerCanes[i].upgradeItem();
        }
        for (int i = 0; i < nanHolder.Length; i++)
        {
            nanHolder[i].upgradeItem();
        }
        for (int i = 0; i < holder_Coffee.Length; i++)
        {
            holder_Coffee[i].upgradeItem();
        }
    }
    /// <summary>
    /// With holders [occupied, free, free], the gol gappy goes to index 1. With no free holder,
    /// Unity destroys it.
    /// </summary>
    public void placeGolGappyOnPlace(GameObject golGappy)
    {
        for (int i = 0; i < golGappyHolders.Length; i++)
        {
            if (golGappyHolders[i].isFree)
            {
                golGappyHolders[i].placeGolGappyOnPosition(golGappy);
                return;
            }
        }

        Destroy(golGappy);
    }

    public void placeNanOnPlace(GameObject nan)
    {
        for (int i = 0; i < nanHolder.Length; i++)
        {
            if (nanHolder[i].isFree)
            {
                nanHolder[i].placeNanOnPosition(nan);
                return;
            }
        }

        Destroy(nan);
    }

    /// <summary>
    /// This method scans hummusHolder, which autoServePowerUpisActive, serveReadyItems and
    /// upgradeItems do not include.
    /// </summary>
    public void placeHummusOnPlace(GameObject hummus)
    {
        Debug.Log("working>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>...");
        for (int i = 0; i < hummusHolder.Length; i++)
        {
            if (hummusHolder[i].isFree)
            {
                hummusHolder[i].placeHummusOnPosition(hummus);
                return;
            }
        }

        Destroy(hummus);
    }

    /// <summary>
    /// Sugar cane and coffee holders both expose placeGlassiOnPosition, so these two methods differ
    /// only in which array they scan.
    /// </summary>
    public void sendSugerCaneGlassOnPositions(GameObject juiceGlass)
    {
        for (int i = 0; i < holder_SugerCanes.Length; i++)
        {
            if (holder_SugerCanes[i].isFree)
            {
                holder_SugerCanes[i].placeGlassiOnPosition(juiceGlass);
                return;
            }
        }

        Destroy(juiceGlass);
    }

    public void sendCoffeePositions(GameObject coffee)
    {
        for (int i = 0; i < holder_Coffee.Length; i++)
        {
            if (holder_Coffee[i].isFree)
            {
                holder_Coffee[i].placeGlassiOnPosition(coffee);
                return;
            }
        }

        Destroy(coffee);
    }

    public void clickedOnItemForServing(GameObject item)
    {
        gameManager.clickedOnItemForServing(item);
    }

    /// <summary>
    /// Lassi glasses follow the same first-free-holder rule, and an unplaced glass is destroyed.
    /// </summary>
    public void sendLassiGlassOnPositions(GameObject lassi)
    {
        for (int i = 0; i < glassHolder_Lassi.Length; i++)
        {
            if (glassHolder_Lassi[i].isFree)
            {
                glassHolder_Lassi[i].placeLassiOnPosition(lassi);
                return;
            }
        }

        Destroy(lassi);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
