namespace Jalredex.PlusLoader.Library.Model
{
    /// <summary>
    /// What the technician does with the gauge: write new constants or read the current ones.
    /// </summary>
    public enum OperationType
    {
        Upload,
        DownloadCalibration
    }
}
