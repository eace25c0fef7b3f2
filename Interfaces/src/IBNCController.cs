namespace Interfaces
{
    public interface IBNCController
    {
        /// <summary>
        /// Получить название банка по МФО
        /// </summary>
        /// <param name="bankMfo"></param>
        /// <returns></returns>
        string GetBankNameByMfo(string bankMfo);
    }
}
