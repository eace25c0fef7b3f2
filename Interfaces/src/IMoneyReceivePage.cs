namespace Interfaces
{
    public interface IMoneyReceivePage
    {
	    /// <summary>
	    /// Завершить прием денег
	    /// </summary>
	    bool CompleteReceive(bool force = false);
    }
}
