namespace Garvifen.Dispatcher.Domain.Features
{
    public interface IDomainCommand<TResult>
    {
        DomainCommandResult<TResult> Execute();
    }

    /// <summary>
    /// Parameter is contravariant, so a command taking a base type fits where a derived input is
    /// expected.
    /// </summary>
    public interface IDomainCommand<TResult, in TParameter>
    {
        DomainCommandResult<TResult> Execute(TParameter parameter);
    }
}
