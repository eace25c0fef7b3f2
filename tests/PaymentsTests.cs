using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garvifen.BusinessObjects;
using Interfaces.ClientService;
using Interfaces.DB;
using Interfaces.Event;
using Interfaces.PaymentReceiver;
using Newtonsoft.Json.Linq;
using Utilities;
using Xunit;

namespace Kiosk.Tests
{
    /// <summary>
    /// The payment side of the running program with the stand-in devices (stubs/Devices): the
    /// server's commands on the bill validator, encashment and payment methods, and the payment
    /// context's use of the receiver. The devices' inputs are a file of this class.
    /// </summary>
    [Collection("Program")]
    public class PaymentsTests : IClassFixture<RemoteControllerTests.RunningProgram>, IDisposable
    {
        private const string Validator = "{\"Type\": \"ITL\", \"SerialNumber\": \"SN-77\", \"PartNumber\": \"NV200\", \"Payout\": true}";
        private const string Pos = "{\"SerialNumber\": \"POS-42\"}";

        private readonly TerminalServerFixture _server;
        // Its helpers put commands and answers into the stand-in's folder and read what came back.
        private readonly RemoteControllerTests _remote;
        private readonly string _defaultInputs = Devices.DeviceInputs.FilePath;

        public PaymentsTests(TerminalServerFixture server, RemoteControllerTests.RunningProgram program)
        {
            _server = server;
            _remote = new RemoteControllerTests(server, program);
            Devices.DeviceInputs.FilePath = Path.Combine(program.Folder, "devices.json");
            Connect(Validator, Pos);
            if (Receiver.Validator == null)
                Receiver.InitializeValidator();
        }

        public void Dispose()
        {
            Devices.DeviceInputs.FilePath = _defaultInputs;
            Context.ClientServiceManager.Clear();
        }

        internal static IPaymentsReceiver Receiver => DependencyManager.Resolve<IPaymentsReceiver>();

        internal static Devices.CashValidator Device => (Devices.CashValidator)Receiver.Validator;

        internal static IClientServiceContext Context => DependencyManager.Resolve<IClientServiceContext>();

        private static void Connect(string validator, string pos)
        {
            var inputs = new JObject();
            if (validator != null)
                inputs["CashValidator"] = JObject.Parse(validator);
            if (pos != null)
                inputs["PosTerminal"] = JObject.Parse(pos);
            File.WriteAllText(Devices.DeviceInputs.FilePath, inputs.ToString());
        }

        internal static string Select(string query) => DependencyManager.Resolve<IExecuteQuery>().ExecuteSelectQuery(query);

        private void FillPayout(int denomination, int count)
        {
            using (_remote.PutAnswer("GetBillAcceptInfos", $"[{{\"Denomination\": {denomination}, \"Accept\": true, \"Routing\": true}}]"))
                Assert.True((bool)_remote.StatusOf(_remote.PutCommand("UpdateBillAcceptInfos"))["ExecutedSuccess"]);
            for (var i = 0; i < count; i++)
            {
                Assert.True(Device.InsertBill(denomination));
                Device.StackBill();
            }
        }

        [Fact]
        public void AReinitializeValidatorCommandReopensTheValidator()
        {
            // The device reads what it reports about itself when it is opened.
            Connect(Validator.Replace("SN-77", "SN-78"), Pos);
            var status = _remote.StatusOf(_remote.PutCommand("ReinitializeValidator"));

            Assert.True((bool)status["ExecutedSuccess"]);
            Assert.True(Device.IsOpen);
            Assert.Equal("SN-78", Receiver.Validator.SerialNumber);
        }

        [Fact]
        public void ReinitializingLooksForAMissingValidatorAndIsRefusedWhileANoteIsIn()
        {
            Connect(null, Pos);
            Receiver.InitializeValidator();
            Assert.Null(Receiver.Validator);
            var status = _remote.StatusOf(_remote.PutCommand("ReinitializeValidator"));
            Assert.False((bool)status["ExecutedSuccess"]);
            Assert.Equal("Не знайдено купюроприймач.", (string)status["ErrorMessage"]);

            // Connected again: the command finds it.
            Connect(Validator, Pos);
            Assert.True((bool)_remote.StatusOf(_remote.PutCommand("ReinitializeValidator"))["ExecutedSuccess"]);
            Assert.NotNull(Receiver.Validator);

            Assert.True(Device.InsertBill(50));
            status = _remote.StatusOf(_remote.PutCommand("ReinitializeValidator"));
            Device.ReturnBill();
            Assert.False((bool)status["ExecutedSuccess"]);
            Assert.Contains("работает с деньгами", (string)status["ErrorMessage"]);
        }

        [Fact]
        public void ARemoteEncashmentMovesThePayoutToTheCashboxAndSealsTheCassette()
        {
            var cassettes = DependencyManager.Resolve<IDBCassetteManager>();
            var first = cassettes.OpenCassette(1000, 1);
            FillPayout(100, 2);
            Assert.Equal(200m, Receiver.ChangeAmount);

            var status = _remote.StatusOf(_remote.PutCommand("PerformRemoteEncashment", "user_id=5;is_partial_encashment=0"));

            Assert.True((bool)status["ExecutedSuccess"]);
            Assert.Empty(Device.GetAllLevelsNote());
            Assert.Equal(new[] { 100, 100 }, Device.Cashbox.Skip(Device.Cashbox.Count - 2));
            Assert.Equal(0m, Receiver.ChangeAmount);
            Assert.Equal($"bin_data{Environment.NewLine}100{Environment.NewLine}",
                         Select($"SELECT bin_data FROM kiosk_events WHERE event_id = {(int)EventCode.ValidatorOnBillMovedToStackerDuringCommand} ORDER BY event_log_id DESC LIMIT 1"));
            Assert.Equal($"user_id\tis_partial_encashment{Environment.NewLine}5\t0{Environment.NewLine}",
                         Select($"SELECT user_id, is_partial_encashment FROM cassettes WHERE cass_id = {first} AND time_close IS NOT NULL"));
            Assert.True(cassettes.LastOpenCassetteId > first);
        }

        [Fact]
        public void APartialEncashmentLeavesThePayoutsNotesInIt()
        {
            var cassettes = DependencyManager.Resolve<IDBCassetteManager>();
            var open = cassettes.OpenCassette(1000, 1);
            FillPayout(200, 1);

            Assert.True((bool)_remote.StatusOf(_remote.PutCommand("PerformRemoteEncashment", "user_id=6"))["ExecutedSuccess"]);

            Assert.Equal(1, Device.GetNoteAmount(200));
            Assert.Equal($"is_partial_encashment{Environment.NewLine}1{Environment.NewLine}",
                         Select($"SELECT is_partial_encashment FROM cassettes WHERE user_id = 6 AND cass_id = {open}"));
            Assert.True(cassettes.LastOpenCassetteId > open);
        }

        internal static string KioskApiAddress(TerminalServerFixture server) => $"http://127.0.0.1:{new Uri(server.Address).Port + 1}/KioskApi/";

        internal static void UseKioskApi(TerminalServerFixture server)
        {
            DependencyManager.Resolve<IDBServerAddressManager>().RefreshAddressesList(new List<Address>
            {
                new Address(1, "kiosk api", KioskApiAddress(server), ServiceTypes.KioskApi, null, 1, null)
            });
        }

        [Fact]
        public void AnUpdatePaymentMethodsCommandStoresTheKioskApisTypesForThePosTerminal()
        {
            UseKioskApi(_server);
            JToken status;
            using (_remote.PutAnswer("api/v1.0/Kiosk/Update/PaymentMethods/Types", "[{\"PayMethodId\": 1, \"PayMethodTypeId\": 1}, {\"PayMethodId\": 7, \"PayMethodTypeId\": 2}]"))
                status = _remote.StatusOf(_remote.PutCommand("UpdatePaymentMethods"));

            Assert.True((bool)status["ExecutedSuccess"]);
            Assert.Equal("PaymentMethods успешно сохранены (2 шт.)", (string)status["ErrorMessage"]);
            var stored = DependencyManager.Resolve<IDBPaymentMethodManager>().GetPaymentMethodTypes();
            Assert.Equal(new[] { 1, 7 }, stored.Select(o => o.PayMethodId).OrderBy(o => o));
            var request = _remote.Received("KioskApi").Last();
            Assert.Equal("/v1.0/Kiosk/Update/PaymentMethods/Types", (string)request["Route"]);
            Assert.Equal("POS-42", (string)request["Query"]["hardwareSerial"]);
        }

        [Fact]
        public void PaymentMethodsTheKioskApiDoesNotGiveLeaveTheStoredOnesAndFailTheCommand()
        {
            var methods = DependencyManager.Resolve<IDBPaymentMethodManager>();
            methods.UpdatePaymentMethodTypes(new List<Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Update.PaymentMethodType>
            {
                new Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Update.PaymentMethodType { PayMethodId = 3, PayMethodTypeId = 1 }
            });
            DependencyManager.Resolve<IDBServerAddressManager>().RefreshAddressesList(new List<Address>());

            var status = _remote.StatusOf(_remote.PutCommand("UpdatePaymentMethods"));
            Assert.False((bool)status["ExecutedSuccess"]);
            Assert.Contains("Kiosk API", (string)status["ErrorMessage"]);

            // Without a POS terminal the types are asked for without a serial number; the kiosk
            // API has none to give.
            Connect(Validator, null);
            UseKioskApi(_server);
            status = _remote.StatusOf(_remote.PutCommand("UpdatePaymentMethods"));
            Assert.False((bool)status["ExecutedSuccess"]);
            Assert.StartsWith("Kiosk API: 404", (string)status["ErrorMessage"]);
            Assert.Null(_remote.Received("KioskApi").Last()["Query"]["hardwareSerial"]);
            Assert.Equal(3, methods.GetPaymentMethodTypes().Single().PayMethodId);
        }

        internal static IClientService NewService(int id, decimal payMax) => Context.ClientServiceManager.CreateVariable(ClientServicesTests.NewService(id, payMax));

        internal static void AddChangeService(IClientService service)
        {
            Assert.True(Device.InsertBill(500));
            Assert.True(RemoteControllerTests.WaitFor(() => Receiver.CurrentDenomination == 500));
            Context.AddChangeService(service);
            Assert.True(RemoteControllerTests.WaitFor(() => !Device.IsReceivingMoney));
        }

        [Fact]
        public void TheNoteInTheEscrowGoesToAChangeServiceThatCanTakeItAndBackOtherwise()
        {
            var stacked = Device.Cashbox.Count + Device.GetNoteAmount(500);

            AddChangeService(NewService(41, 1000));

            Assert.Equal(stacked + 1, Device.Cashbox.Count + Device.GetNoteAmount(500));
            Assert.Contains(Context.ClientServiceManager.ClientServices, o => o.ServiceId == 41);

            // The session ends: the note shown is forgotten.
            Context.ClearContext();
            Assert.True(RemoteControllerTests.WaitFor(() => Receiver.CurrentDenomination == null));

            // A change service that can't take the whole note gives it back.
            var returned = Device.Returned.Count;
            AddChangeService(NewService(42, 100));
            Assert.Equal(500, Device.Returned.Skip(returned).Single());
        }
    }
}
