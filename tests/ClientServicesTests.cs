using System;
using System.Collections.Generic;
using System.Linq;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Payments;
using Garvifen.BusinessObjects.Service;
using Garvifen.BusinessObjects.Statistic;
using Garvifen.BusinessObjects.Verification;
using Interfaces.ClientService;
using Interfaces.DB;
using Interfaces.UI;
using Utilities;
using Xunit;

namespace Kiosk.Tests
{
    /// <summary>
    /// The customer's basket (ClientServiceManager) and the payment context (ClientServiceContext),
    /// as the program finds them. They are one instance each for the whole run, so each test starts
    /// by clearing the context. Each test has a database of its own in a temp folder, and the
    /// tests share the collection of the other tests that set the database's path.
    /// </summary>
    [Collection("Program")]
    public class ClientServicesTests : IDisposable
    {
        public ClientServicesTests() => DatabaseTests.NewDatabase();

        /// <summary>
        /// The basket goes back to its starting state, so that the program's remote commands,
        /// which wait for it, are not held up by a test's session.
        /// </summary>
        public void Dispose() => Basket.Clear();

        private static Screens.UIManager Screens => (Screens.UIManager)DependencyManager.Resolve<IUIManager>();

        private static IClientServiceContext Context => DependencyManager.Resolve<IClientServiceContext>();

        private static IClientServiceManager Basket => Context.ClientServiceManager;

        internal static ServiceInfo NewService(int id, decimal? payMax = null, int? category = null)
        {
            return new ServiceInfo
            {
                Service = new Service(id, false, null, "Service " + id, null, 1, payMax, null, false, null, true, null, null, null)
                {
                    ServiceCategory = new ServiceCategory { CommonServiceCategoryId = category }
                }
            };
        }

        /// <summary>
        /// Stores the service as RemoteController does when the server sends it: with a commission for
        /// cash and the page parameters given.
        /// </summary>
        private static void StoreService(int id, params (string Name, string Value)[] parameters)
        {
            StoreService(id, new[] { new Commission { ServiceID = id, PaymentMethod = PaymentMethod.Cash.GetId() } }, parameters);
        }

        private static void StoreService(int id, Commission[] commissions, params (string Name, string Value)[] parameters)
        {
            var info = NewService(id, 1000);
            info.PayCommissions.AddRange(commissions);
            info.Service.ServiceParams = parameters.Select(p => new ServiceParams { PageParamName = p.Name, VarcharValue = p.Value }).ToList();
            var services = DependencyManager.Resolve<IDBServiceManager>();
            services.UpdateServicesInfo(info, "hash" + id);
            services.UpdateServiceIntegrity(id, true);
        }

        private static IClientService NewClientService(string entryPage, params (string Name, object Value)[] variables)
        {
            var service = Basket.CreateVariable(NewService(1));
            service.EntryPage = entryPage;
            foreach (var variable in variables)
                service[variable.Name, VariableType.UserInput] = variable.Value;
            return service;
        }

        [Fact]
        public void TheStartedProgramFindsTheBasketAndTheContextAndTheBasketStartsWithItsPlaceholder()
        {
            var started = Program.Start();
            Context.Clear(false);

            Assert.Same(DependencyManager.Resolve<IClientServiceManager>(), Basket);
            Assert.True(Basket.IsDefaultState);
            Assert.Single(Basket.ClientServices);
            Assert.Equal(0, Context.CurrentServiceID);
            Program.Stop(started);
        }

        [Fact]
        public void TheNextPageFollowsFromTheEntryPageAndTheVariables()
        {
            Context.Clear(false);
            bool? isBackProcess;

            Assert.Equal("Skarb/SkarbResult", Context.GetValidationPage(NewClientService("Skarb/CredentialsEnter"), out isBackProcess));
            // The amount page follows only from the IBAN screen, which is not the one shown.
            Context.LoadChoosePaymentMethodPage();
            Assert.Equal(string.Empty, Context.GetValidationPage(NewClientService("BNK/UserEnter"), out isBackProcess));
            Assert.Equal("Gioc/DataEnter", Context.GetValidationPage(NewClientService("Generic/Enter", ("counters_input_xml", "<counters/>")), out isBackProcess));
            Assert.Equal("MiddlewarePages/ServiceMoneyAmountEnter", Context.GetValidationPage(NewClientService("Generic/Enter", ("amountenter", "True")), out isBackProcess));

            var transfer = NewClientService("MoneyTransfers/SendTransfer", ("NeedEnterPhoneNumber", "True"));
            Assert.Equal("Generic/PhoneEnter", Context.GetValidationPage(transfer, out isBackProcess));
            Assert.False(transfer.HasVariable("NeedEnterPhoneNumber"));
            Assert.Equal("payer_phone_number", transfer["phone_property_override"]);
            Assert.Null(isBackProcess);
        }

        [Fact]
        public void TheBankEntrysPreviousPageIsTheIbanPageOnlyOnceAnIbanIsGiven()
        {
            Context.Clear(false);
            var service = NewClientService("BNK/UserEnter");
            Basket.AddVariable(service);
            Basket.CurrentItem = service;

            Assert.Equal(string.Empty, Context.GetPreviousPage(service));
            service["iban", VariableType.UserInput] = "UA213223130000026007233566001";
            Assert.Equal("BNK/IbanEnterPage", Context.GetPreviousPage(service));
        }

        [Fact]
        public void AVerifiedBasketIsLimitedByItsCategoriesAndTheVerifiedMaximum()
        {
            Context.Clear(false);
            Basket.AddService(NewService(11, 3000));
            Basket.AddService(NewService(12));
            var first = Basket.ClientServices[1];
            var second = Basket.ClientServices[2];

            // Unverified: the cash the services can take.
            Assert.Equal(3000, Basket.GroupedTotalPayMax);

            first.VerificationPassed = true;
            Context.SaveVerification(7, new List<VerificationMethod>());
            Context.VerificationInfo.TotalPayMax = 20000;
            Context.VerificationInfo.CategoriesLimits.Add(new ClientServiceVerificationLimitGroup { PayMaxOverride = 10000, PaymentsLimitGroup = { first, second } });

            // A service without PayMax counts as 4999: min(10000, 3000 + 4999).
            Assert.Equal(7999, Basket.GroupedTotalPayMax);
            Assert.Equal(7L, Context.AllVariables["verification_id"]);

            Context.VerificationInfo.TotalPayMax = 5000;
            Assert.Equal(5000, Basket.GroupedTotalPayMax);

            // Removing a service takes it out of its limit group.
            Basket.RemoveVariable(second);
            Assert.DoesNotContain(second, Context.VerificationInfo.CategoriesLimits.Single().PaymentsLimitGroup);
        }

        [Fact]
        public void CategoryLimitsMergeToTheStricterCountAndTheLargerAmount()
        {
            Context.Clear(false);
            Basket.AddService(NewService(21, 500, category: 5));
            var next = Basket.CreateVariable(NewService(22, 500, category: 5));
            string message;

            Basket.UpsertCategoryLimit(new CommonCategoryLimit(5, 1000, 3));
            Basket.UpsertCategoryLimit(new CommonCategoryLimit(5, 2000, 2), next);

            var limit = Basket.CategoryLimits[5];
            Assert.Equal(2, limit.FMPaymentsCount);
            Assert.Equal(2000, limit.PayMaxForCommonCatrgory);
            Assert.Same(limit, next.CategoryLimit);
            // The one in the basket and the one to add make two payments, which the count allows.
            Assert.True(Basket.CheckCountCommonCategoryLimit(out message, service: next));
            Assert.True(Basket.CheckAmountCommonCategoryLimit(out message, next));
            Assert.Equal(string.Empty, message);
        }
    

        [Fact]
        public void LoadingAServiceByIdReadsItFromTheDatabaseAndAsksForItsPage()
        {
            StoreService(31, ("EntryPage", "Mobile/PhoneEnter"));
            StoreService(32, ("EntryPage", "WebWindow/WebStart"));

            Context.LoadService(31);

            Assert.Equal(31, Context.CurrentServiceID);
            Assert.Equal("Mobile/PhoneEnter", Basket.CurrentItem.EntryPage);
            Assert.Equal(1000, Basket.CurrentItem.PayMax);
            // Paid in cash, so the payment method is chosen first.
            Assert.Equal("MultiplyServices/ChoosePaymentMethod", Screens.ScreenPageName);
            var opened = DependencyManager.Resolve<IDBStatisticManager>().GetKioskStatistic((int)StatisticTypes.ServiceOpenned, 31, DateTime.Now);
            Assert.Equal(1, opened.StatisticCount);

            // A page opened without a payment method is shown at once.
            Context.LoadService(32);
            Assert.Equal("WebWindow/WebStart", Screens.ScreenPageName);
            Assert.Single(Basket.ClientServices);
        }

        private static Commission CashRule(int id, decimal amountFrom, decimal amountTo, decimal sum, decimal rate = 0, decimal? min = null, decimal? max = null, decimal? grain = null)
        {
            return new Commission(id, 0, amountFrom, amountTo, rate, sum, min, max, null, null, grain) { PayMethodId = PaymentMethod.Cash.GetId() };
        }

        [Fact]
        public void TheBasketsCommissionFollowsTheServicesCashRule()
        {
            StoreService(41, new[] { CashRule(1, 1, 5000, 2, 1, 3, 20, 0.5m) }, ("EntryPage", "Mobile/PhoneEnter"));
            Context.Clear(false);

            Context.LoadService(41);
            var item = Basket.CurrentItem;
            item.UserMoneyInput = 180;

            // 2 + 1 % of 180 = 3.8, rounded up to the grain; 3.7 rounds down.
            Assert.Equal(4m, item.CommissionByPaySum);
            Assert.Equal(184m, item.CalculatedMoney);
            Assert.Equal(3.5m, item.GetCommissionByPaySum(170));
            // Held within the minimum and the maximum: the least payment, 1, needs 1 + 3.
            Assert.Equal(4m, Basket.RequiredCash);
            Assert.Equal(20m, item.GetCommissionByPaySum(4000));

            item.TotalCashSum = 184;
            Assert.Equal(4m, Basket.TotalCommission);
            Assert.Equal(180m, item.TotalPaySum);
        }

        [Fact]
        public void TheCommissionInsideCashIsTheRuleOfThePaySumItLeaves()
        {
            Context.Clear(false);
            var info = NewService(42, 5000);
            info.PayCommissions.AddRange(new[] { CashRule(1, 1, 100, 5), CashRule(2, 100.01m, 5000, 10) });
            Basket.AddService(info);
            var item = Basket.CurrentItem;
            Commission used;

            // 105 is in the second rule's range, but its 10 leaves 95, which the first rule covers.
            Assert.Equal(5m, item.CommissionByCashSum(105, out used));
            Assert.Equal(1m, used.CommissionID);
            Assert.Equal(10m, item.CommissionByCashSum(130));
            Assert.Equal(0m, item.CommissionByCashSum(0.5m));
        }

        [Fact]
        public void AnExpiredOrSoldOutServiceGoesToTheDisabledPage()
        {
            StoreService(33, ("EntryPage", "Mobile/PhoneEnter"), ("ExpirationDate", "2000-01-01"));
            StoreService(34, ("EntryPage", "Mobile/PhoneEnter"), ("DispenserOpeningCell", "3"));

            Context.LoadService(33);
            Assert.Equal(ServiceStatus.ExpirationDatePassed, Context.CurrentServiceStatus);
            Assert.Equal(global::Screens.UIManager.ServiceDisabledPage, Screens.ScreenPageName);

            Context.LoadChoosePaymentMethodPage();
            // Cell 3 of the dispenser holds nothing.
            Context.LoadService(34);
            Assert.Equal(ServiceStatus.SoldOut, Context.CurrentServiceStatus);
            Assert.Equal(global::Screens.UIManager.ServiceDisabledPage, Screens.ScreenPageName);
        }
    }
}
