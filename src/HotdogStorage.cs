/// <summary>
/// Plain record of which of the five toppings are shown. HotdogPersistance builds it from active
/// flags and reads it back.
/// </summary>
public class HotdogStorage
{
    public bool ketchup;
    public bool mayo;
    public bool mustard;
    public bool onions;
    public bool pickles;

    public HotdogStorage(bool ketchup, bool mayo, bool mustard, bool onions, bool pickles)
    {
        this.ketchup = ketchup;
        this.mayo = mayo;
        this.mustard = mustard;
        this.onions = onions;
        this.pickles = pickles;
    }
}
