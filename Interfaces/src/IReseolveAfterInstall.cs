namespace Interfaces
{
    /// <summary>
    /// Marks a class that is created only after the program's dependencies are installed.
    /// </summary>
    public interface IReseolveAfterInstall
    {
    }
}
