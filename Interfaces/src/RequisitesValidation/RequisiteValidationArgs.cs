using System;

namespace Interfaces.RequisitesValidation
{
    public class RequisiteValidationArgs : EventArgs
    {
    }
}
