using Interfaces.CashValidator.Enums;

namespace Interfaces.CashValidator.Objects
{
    /// <summary>
    /// Pairs a validator state with an optional payload, and Data is null unless the three-argument
    /// constructor or the setter fills it.
    /// </summary>
    public class PollResponse
    {
        public PollResponse()
        {
        }

        public PollResponse(ValidatorState validatorState)
        {
            ValidatorState = validatorState;
        }

        public PollResponse(ValidatorState validatorState, object data)
        {
            ValidatorState = validatorState;
            Data = data;
        }

        public ValidatorState ValidatorState { get; set; }
        public object Data { get; set; }
    }
}
