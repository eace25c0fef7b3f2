namespace Interfaces.Authorizer
{
    public interface IActionThrottler
    {
        /// <summary>
        /// Заерагистрировать что действие случилось и увеличить количество попыток выполнения действий на 1
        /// </summary>
        /// <param name="actionKey">Ключ дейтсвия из Modules.Authorizer.ActionThrottlerKeys</param>
        /// <param name="maxActionCountValue"></param>
        void AddActionToHistory(string actionKey, int? maxActionCountValue = 3);

        /// <summary>
        /// Можно ли продолжать выполнять действие
        /// </summary>
        /// <param name="actionKey">Ключ дейтсвия из Modules.Authorizer.ActionThrottlerKeys</param>
        /// <returns>можно ли повторить выполнение действия</returns>
        bool IsActionAvailable(string actionKey);
    }
}
