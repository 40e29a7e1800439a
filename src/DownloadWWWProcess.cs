/// <summary>
/// Download progress state; sizes are floats.
/// </summary>
public class DownloadWWWProcess
{
    public float blockSize = 0;
    public float totalSize = 0;
    public float progress = 0;
    public bool isDone = false;
}
