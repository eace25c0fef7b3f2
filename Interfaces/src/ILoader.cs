namespace Interfaces
{
    public interface ILoader
    {
        /// <summary>
        /// Single entry point for a loading step.
        /// </summary>
        void Load();
    }
}
