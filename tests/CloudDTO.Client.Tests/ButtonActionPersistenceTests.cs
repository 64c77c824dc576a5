/*
 * Checks the button action extensions on entities whose customer and server are filled in. Both
 * projections must copy every shared field plus the nested domain name and server address. The key
 * predicates pick entities by serial number, and the update must copy the serial number while
 * leaving the entity's customer object in place.
 */
using System.Collections.Generic;
using System.Linq;
using CloudDAL.Adapter54.EntityClasses;
using CloudDTO.Client.DtoClasses;
using CloudDTO.Client.Persistence;
using Xunit;

namespace CloudDTO.Client.Tests
{
    /// <summary>
    /// The jobs of <see cref="ButtonActionPersistence"/>.
    /// </summary>
    public class ButtonActionPersistenceTests
    {
        /// <summary>
        /// Sample.Make leaves navigations null, so this fills the customer and its server with the
        /// same seed.
        /// </summary>
        private static ButtonActionEntity MakeLoaded(int seed)
        {
            var entity = Sample.Make<ButtonActionEntity>(seed);
            entity.Customer = Sample.Make<CustomerEntity>(seed);
            entity.Customer.Server = Sample.Make<ServerEntity>(seed);
            return entity;
        }

        /// <summary>
        /// AssertCopied skips Customer, since CustomerEntity and the client's nested Customer
        /// differ in type, so the two nested fields are compared here.
        /// </summary>
        private static void AssertProjected(ButtonActionEntity entity, ButtonAction dto)
        {
            Sample.AssertCopied(entity, dto);
            Assert.Equal(entity.Customer.DomainName, dto.Customer.DomainName);
            Assert.Equal(entity.Customer.Server.Ipaddress, dto.Customer.Server.Ipaddress);
        }

        [Fact]
        public void ProjectToButtonAction_MapsEveryFieldAndTheCustomersDomainAndServer()
        {
            var entities = new List<ButtonActionEntity> { MakeLoaded(1), MakeLoaded(2) };

            var dtos = entities.AsQueryable().ProjectToButtonAction().ToList();

            Assert.Equal(2, dtos.Count);
            AssertProjected(entities[0], dtos[0]);
            AssertProjected(entities[1], dtos[1]);
            AssertProjected(entities[1], entities[1].ProjectToButtonAction());
        }

        [Fact]
        public void PkPredicates_PickTheButtonActionsWithThoseSerialNumbers()
        {
            var entities = new List<ButtonActionEntity> { MakeLoaded(1), MakeLoaded(2), MakeLoaded(3) };
            var first = entities[0].ProjectToButtonAction();
            // The keys come from projections, so their serial numbers are the seeded ones, e.g.
            // ButtonSerialNumber-1 and ButtonSerialNumber-3.
            var third = entities[2].ProjectToButtonAction();

            Assert.Same(entities[2], entities.AsQueryable().Where(ButtonActionPersistence.CreatePkPredicate(third)).Single());
            Assert.Equal(new[] { entities[0], entities[2] }, entities.AsQueryable().Where(ButtonActionPersistence.CreatePkPredicate(new[] { first, third })));
            Assert.Same(entities[2], entities.Single(ButtonActionPersistence.CreateInMemoryPkPredicate(third)));
        }

        [Fact]
        public void UpdateFromButtonAction_CopiesEveryFieldWithTheSerialNumberAndKeepsTheCustomer()
        {
            var entity = MakeLoaded(1);
            var customer = entity.Customer;
            var dto = Sample.Make<ButtonAction>(2);

            entity.UpdateFromButtonAction(dto);

            Sample.AssertCopied(dto, entity);
            // AssertCopied does not compare the customer, so this checks that the entity still
            // holds the very same object.
            Assert.Same(customer, entity.Customer);
        }
    }
}
