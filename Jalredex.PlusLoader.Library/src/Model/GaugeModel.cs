namespace Jalredex.PlusLoader.Library.Model
{
    /// <summary>
    /// The gauge models the loader serves; each value is the model number itself.
    /// </summary>
    public enum GaugeModel
    {
        _3430 = 3430,
        _3440 = 3440,
        _3451 = 3451
    }
}
