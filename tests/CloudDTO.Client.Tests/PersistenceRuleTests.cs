/*
 * Checks the edge cases shared by the button action, customer and user extensions. An update with
 * a null entity or a null client object must change nothing. The multi-key predicate over an empty
 * key array must match nothing. Projecting a single button action needs its customer and that
 * customer's server. Each result is compared against a fresh Sample.Make with the same seed, which
 * rebuilds the original values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CloudDAL.Adapter54.EntityClasses;
using CloudDTO.Client.DtoClasses;
using CloudDTO.Client.Persistence;
using Xunit;

namespace CloudDTO.Client.Tests
{
    /// <summary>
    /// The rules that the jobs of every persistence class rest on.
    /// </summary>
    public class PersistenceRuleTests
    {
        [Fact]
        public void UpdateFrom_WithNullOnEitherSide_ChangesNothing()
        {
            var buttonAction = Sample.Make<ButtonActionEntity>(1);
            var customer = Sample.Make<CustomerEntity>(1);
            var user = Sample.Make<UserEntity>(1);

            ((ButtonActionEntity)null).UpdateFromButtonAction(Sample.Make<ButtonAction>(2));
            ((CustomerEntity)null).UpdateFromCustomer(Sample.Make<Customer>(2));
            ((UserEntity)null).UpdateFromUser(Sample.Make<User>(2));
            // A null client object must leave the entity alone, just as the null-entity calls
            // above must not throw.
            buttonAction.UpdateFromButtonAction(null);
            customer.UpdateFromCustomer(null);
            user.UpdateFromUser(null);

            Sample.AssertCopied(Sample.Make<ButtonActionEntity>(1), buttonAction);
            Sample.AssertCopied(Sample.Make<CustomerEntity>(1), customer);
            Sample.AssertCopied(Sample.Make<UserEntity>(1), user);
        }

        [Fact]
        public void ListPkPredicate_OverAnEmptySequence_MatchesNothing()
        {
            var buttonActions = new List<ButtonActionEntity> { Sample.Make<ButtonActionEntity>(1), Sample.Make<ButtonActionEntity>(2) };
            var customers = new List<CustomerEntity> { Sample.Make<CustomerEntity>(1), Sample.Make<CustomerEntity>(2) };
            var users = new List<UserEntity> { Sample.Make<UserEntity>(1), Sample.Make<UserEntity>(2) };

            // An empty key list must match no entity, not every entity.
            Assert.Empty(buttonActions.AsQueryable().Where(ButtonActionPersistence.CreatePkPredicate(new ButtonAction[0])));
            Assert.Empty(customers.AsQueryable().Where(CustomerPersistence.CreatePkPredicate(new Customer[0])));
            Assert.Empty(users.AsQueryable().Where(UserPersistence.CreatePkPredicate(new User[0])));
        }

        [Fact]
        public void ProjectToButtonAction_OnOneEntityWithoutItsCustomerOrServer_Throws()
        {
            // Make leaves navigations null, so this entity gets a customer but no server.
            var withoutServer = Sample.Make<ButtonActionEntity>(1);
            withoutServer.Customer = Sample.Make<CustomerEntity>(1);

            // The plain seeded entity has no customer, so the single projection is expected to
            // throw NullReferenceException.
            Assert.Throws<NullReferenceException>(() => Sample.Make<ButtonActionEntity>(1).ProjectToButtonAction());
            Assert.Throws<NullReferenceException>(() => withoutServer.ProjectToButtonAction());
        }
    }
}
