/*
 * Maps customer records to the client Customer DTO, builds key filters on CustomerId, and copies
 * editable DTO values back onto entities. As in the other mappers, one expression tree serves
 * queries and a compiled copy serves single entities. The Customer here is the DtoClasses type,
 * not the reduced ButtonActionTypes Customer that button actions embed.
 */
using CloudDTO.Client.DtoClasses;
using CustomerEntity = CloudDAL.Adapter54.EntityClasses.CustomerEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CloudDTO.Client.Persistence
{
    /// <summary>
    /// Provides persistence and projection logic mapping between <see cref="CustomerEntity"/> and <see cref="Customer"/>.
    /// </summary>
    public static class CustomerPersistence
    {
        #region Fields

        private static readonly Expression<Func<CustomerEntity, Customer>> _projectorExpression;
        private static readonly Func<CustomerEntity, Customer> _compiledProjector;

        static CustomerPersistence()
        {
            _projectorExpression = CreateProjectionFunc();
            _compiledProjector = CreateProjectionFunc().Compile();
        }

        #endregion Fields

        #region Projections

        public static IQueryable<Customer> ProjectToCustomer(this IQueryable<CustomerEntity> baseQuery)
        {
            // The uncompiled expression lets the provider translate the projection into its own
            // query.
            return baseQuery.Select(_projectorExpression);
        }

        public static Customer ProjectToCustomer(this CustomerEntity entity)
        {
            // A null entity throws NullReferenceException, because the compiled mapping
            // dereferences it.
            return _compiledProjector(entity);
        }

        /// <summary>
        /// Creates an expression to map a <see cref="CustomerEntity"/> to a <see cref="Customer"/>.
        /// </summary>
        /// <returns></returns>
        private static Expression<Func<CustomerEntity, Customer>> CreateProjectionFunc()
        {
            // This is a flat mapping with no navigation properties, so it needs no related data
            // loaded.
            return customer => new Customer
            {
                Active = customer.Active,
                CustomerId = customer.CustomerId,
                DomainName = customer.DomainName,
                MainNumber = customer.MainNumber,
                Name = customer.Name,
                WelcomeSoundFilesId = customer.WelcomeSoundFilesId
            };
        }

        #endregion Projections

        #region Primary Key

        public static Expression<Func<CustomerEntity, bool>> CreatePkPredicate(Customer dto)
        {
            return c => c.CustomerId == dto.CustomerId;
        }

        public static Expression<Func<CustomerEntity, bool>> CreatePkPredicate(IEnumerable<Customer> dtos)
        {
            // CustomerId values are collected from dtos each time the predicate is evaluated. For
            // example, dtos with ids 3 and 7 match only entities whose CustomerId is 3 or 7.
            return c => dtos.Select(d => d.CustomerId).ToList().Contains(c.CustomerId);
        }

        public static Func<CustomerEntity, bool> CreateInMemoryPkPredicate(Customer dto)
        {
            // This compiled-style delegate is meant for filtering collections already in memory,
            // not for queries.
            return (c => c.CustomerId == dto.CustomerId);
        }

        #endregion Primary Key

        #region Updating

        public static void UpdateFromCustomer(this CustomerEntity toUpdate, Customer dto)
        {
            // A null argument makes the call return without changes.
            if (toUpdate == null || dto == null) return;

            // CustomerId is not assigned, so the entity keeps its existing key whatever the DTO
            // holds.
            toUpdate.Active = dto.Active;
            toUpdate.DomainName = dto.DomainName;
            toUpdate.MainNumber = dto.MainNumber;
            toUpdate.Name = dto.Name;
            toUpdate.WelcomeSoundFilesId = dto.WelcomeSoundFilesId;
        }

        #endregion Updating
    }
}
