namespace Interfaces.ClientService
{
    public interface INCPContext 
    {
        /// <summary>
        /// Null when there is no NCP id.
        /// </summary>
        int? NCPId { get; set; }

        int PayMethod { get; set; }

        /// <summary>
        /// Дополнительные данные для клиента
        /// </summary>
        string ClientMessage { get; set; }

        string DataResult { get; set; }

        /// <summary>
        /// Read-only, unlike the other members.
        /// </summary>
        bool IsContextActive { get; }  
    }
}
