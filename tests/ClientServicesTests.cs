using System.Collections.Generic;
using System.Linq;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Service;
using Garvifen.BusinessObjects.Verification;
using Interfaces.ClientService;
using Utilities;
using Xunit;

namespace Kiosk.Tests
{
    /// <summary>
    /// The customer's basket (ClientServiceManager) and the payment context (ClientServiceContext),
    /// as the program finds them. They are one instance each for the whole run, so each test starts
    /// by clearing the context.
    /// </summary>
    public class ClientServicesTests
    {
        private static IClientServiceContext Context => DependencyManager.Resolve<IClientServiceContext>();

        private static IClientServiceManager Basket => Context.ClientServiceManager;

        private static ServiceInfo NewService(int id, decimal? payMax = null, int? category = null)
        {
            return new ServiceInfo
            {
                Service = new Service(id, false, null, "Service " + id, null, 1, payMax, null, false, null, true, null, null, null)
                {
                    ServiceCategory = new ServiceCategory { CommonServiceCategoryId = category }
                }
            };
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
        public void TheProgramFindsTheBasketAndTheContextAndTheBasketStartsWithItsPlaceholder()
        {
            Context.Clear(false);

            Assert.Same(DependencyManager.Resolve<IClientServiceManager>(), Basket);
            Assert.True(Basket.IsDefaultState);
            Assert.Single(Basket.ClientServices);
            Assert.Equal(0, Context.CurrentServiceID);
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
    }
}
