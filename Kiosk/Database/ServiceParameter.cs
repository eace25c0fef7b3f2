using System;
using System.Collections.Generic;
using Interfaces.ClientService.Data;

namespace Kiosk.Database
{
    /// <summary>
    /// A page parameter of a service as the database keeps it: its name and its text or number.
    /// The parameters are stored flat, so none is complex.
    /// </summary>
    internal class ServiceParameter : IServiceParameter
    {
        public ServiceParameter(int serviceId, string name, string stringValue, decimal? numberValue)
        {
            ServiceId = serviceId;
            Name = name;
            StringValue = stringValue;
            NumberValue = numberValue;
        }

        public int ServiceId { get; }

        public int ParameterId => 0;

        public int Type => 0;

        public string Name { get; }

        public string StringValue { get; }

        public bool IsImage => throw new NotSupportedException();

        public decimal? NumberValue { get; }

        public bool IsComplex => false;

        public List<IServiceParameter> InnerParameters { get; } = new List<IServiceParameter>();
    }
}
