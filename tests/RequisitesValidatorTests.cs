using System;
using System.Linq;
using Garvifen.BusinessObjects;
using Interfaces.ClientService;
using Interfaces.RequisitesValidation;
using Newtonsoft.Json.Linq;
using Utilities;
using Xunit;

namespace Kiosk.Tests
{
    /// <summary>
    /// The online check of a service's payment details (RequisitesValidator) against the kiosk
    /// API's stand-in, with the stand-in devices the payment tests connect.
    /// </summary>
    [Collection("Program")]
    public class RequisitesValidatorTests : IClassFixture<RemoteControllerTests.RunningProgram>, IDisposable
    {
        private const string Validate = "api/v1.0/Kiosk/Payment/Validate";
        private const string Answer = "{\"validateResult\": true, \"vars\": [{\"name\": \"account_name\", \"value\": \"Petrenko\", \"varType\": 2}, {\"name\": \"pay_max_override\", \"value\": \"800\", \"varType\": 4}]}";

        private readonly RemoteControllerTests _remote;
        private readonly PaymentsTests _payments;

        public RequisitesValidatorTests(TerminalServerFixture server, RemoteControllerTests.RunningProgram program)
        {
            _remote = new RemoteControllerTests(server, program);
            _payments = new PaymentsTests(server, program);
            PaymentsTests.UseKioskApi(server);
        }

        public void Dispose() => _payments.Dispose();

        private static IClientService OnlineService(int id)
        {
            var service = PaymentsTests.NewService(id, 1000);
            service.Service.Service.OnlineValidation = true;
            service["account", VariableType.UserInput] = "12345";
            return service;
        }

        [Fact]
        public void AServiceWithOnlineValidationTakesTheKioskApisAnswer()
        {
            var service = OnlineService(51);
            using (_remote.PutAnswer(Validate, Answer))
                PaymentsTests.AddChangeService(service);

            Assert.Contains(service, PaymentsTests.Context.ClientServiceManager.ClientServices);
            Assert.Equal("Petrenko", service["account_name"]);
            Assert.Equal(800m, service.PayMaxOverride);
            var request = _remote.Received("KioskApi").Last();
            Assert.Equal("POST", (string)request["Method"]);
            Assert.Equal(KioskApiUrls.Validate, (string)request["Route"]);
            var body = JObject.Parse((string)request["Body"]);
            Assert.Equal(51, (int)body["serviceId"]);
            Assert.Equal("12345", (string)body["properties"]["account"]);
        }

        [Fact]
        public void TheSameRequestAgainIsAnsweredFromTheCache()
        {
            var validator = DependencyManager.Resolve<IRequisitesValidator>();
            using (_remote.PutAnswer(Validate, Answer))
                Assert.True(validator.Validate(OnlineService(52)).ValidateResult);
            var requests = _remote.Received("KioskApi").Count();

            // The stand-in has no answer now.
            var again = validator.Validate(OnlineService(52));

            Assert.True(again.ValidateResult);
            Assert.Equal("Petrenko", again.Vars.Single(o => o.Name == "account_name").Value);
            Assert.Equal(requests, _remote.Received("KioskApi").Count());
        }

        [Fact]
        public void AServiceTheKioskApiGivesNoAnswerForIsRefused()
        {
            var service = OnlineService(53);
            var returned = PaymentsTests.Device.Returned.Count;

            PaymentsTests.AddChangeService(service);

            Assert.DoesNotContain(service, PaymentsTests.Context.ClientServiceManager.ClientServices);
            Assert.Equal(500, PaymentsTests.Device.Returned.Skip(returned).Single());
        }
    }
}
