/*
 * Checks the customer extensions: both projections copy every field, the key predicates pick
 * customers by CustomerId, and the update copies everything but the id. Keys are bare client
 * objects that hold only the id, so no other field takes part in the match.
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
    /// The jobs of <see cref="CustomerPersistence"/>.
    /// </summary>
    public class CustomerPersistenceTests
    {
        [Fact]
        public void ProjectToCustomer_MapsEveryField()
        {
            var entities = new List<CustomerEntity> { Sample.Make<CustomerEntity>(1), Sample.Make<CustomerEntity>(2) };

            var dtos = entities.AsQueryable().ProjectToCustomer().ToList();

            Assert.Equal(2, dtos.Count);
            Sample.AssertCopied(entities[0], dtos[0]);
            Sample.AssertCopied(entities[1], dtos[1]);
            Sample.AssertCopied(entities[1], entities[1].ProjectToCustomer());
        }

        [Fact]
        public void PkPredicates_PickTheCustomersWithThoseIds()
        {
            // Make sets each int to seed*100 plus the property's index, so the three ids fall in
            // the 100s, 200s and 300s and never collide.
            var entities = new List<CustomerEntity> { Sample.Make<CustomerEntity>(1), Sample.Make<CustomerEntity>(2), Sample.Make<CustomerEntity>(3) };
            var first = new Customer { CustomerId = entities[0].CustomerId };
            var third = new Customer { CustomerId = entities[2].CustomerId };

            Assert.Same(entities[2], entities.AsQueryable().Where(CustomerPersistence.CreatePkPredicate(third)).Single());
            Assert.Equal(new[] { entities[0], entities[2] }, entities.AsQueryable().Where(CustomerPersistence.CreatePkPredicate(new[] { first, third })));
            Assert.Same(entities[2], entities.Single(CustomerPersistence.CreateInMemoryPkPredicate(third)));
        }

        [Fact]
        public void UpdateFromCustomer_CopiesEveryFieldButTheCustomerId()
        {
            var entity = Sample.Make<CustomerEntity>(1);
            var dto = Sample.Make<Customer>(2);

            entity.UpdateFromCustomer(dto);

            Sample.AssertCopied(dto, entity, "CustomerId");
            // Rebuilding seed 1 gives back the original id in the 100s, while the seed-2 DTO
            // carried one in the 200s.
            Assert.Equal(Sample.Make<CustomerEntity>(1).CustomerId, entity.CustomerId);
        }
    }
}
