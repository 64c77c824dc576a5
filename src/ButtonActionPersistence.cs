/*
 * Maps button action records between the data layer and the client DTO shape, and builds key
 * filters and in-place updates for them. The static constructor builds one mapping expression and
 * keeps two forms of it: an expression tree for queries and a compiled delegate for single loaded
 * entities. The key predicates filter on ButtonSerialNumber. UpdateFromButtonAction copies DTO
 * values back onto an existing entity and does not touch the related customer.
 */
using CloudDTO.Client.DtoClasses;
using CloudDTO.Client.DtoClasses.ButtonActionTypes.CustomerTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ButtonActionEntity = CloudDAL.Adapter54.EntityClasses.ButtonActionEntity;
using Customer = CloudDTO.Client.DtoClasses.ButtonActionTypes.Customer;

namespace CloudDTO.Client.Persistence
{
    /// <summary>
    /// Provides persistence and projection logic mapping between <see cref="ButtonActionEntity"/> and <see cref="ButtonAction"/>.
    /// </summary>
    public static class ButtonActionPersistence
    {
        #region Fields

        /// <summary>
        /// Kept uncompiled so that a LINQ provider can translate the mapping into its own query
        /// instead of running it in memory.
        /// </summary>
        private static readonly Expression<Func<ButtonActionEntity, ButtonAction>> _projectorExpression;
        private static readonly Func<ButtonActionEntity, ButtonAction> _compiledProjector;

        static ButtonActionPersistence()
        {
            // Each call to CreateProjectionFunc builds a fresh tree, so the compiled delegate
            // comes from a separate instance of the same mapping.
            _projectorExpression = CreateProjectionFunc();
            _compiledProjector = CreateProjectionFunc().Compile();
        }

        #endregion Fields

        #region Projections

        public static IQueryable<ButtonAction> ProjectToButtonAction(this IQueryable<ButtonActionEntity> baseQuery)
        {
            // Query execution is deferred, so the mapping runs when the returned query is
            // enumerated.
            return baseQuery.Select(_projectorExpression);
        }

        public static ButtonAction ProjectToButtonAction(this ButtonActionEntity entity)
        {
            // The delegate reads entity, entity.Customer and entity.Customer.Server directly, so a
            // null entity or an unloaded Customer or Server throws NullReferenceException.
            return _compiledProjector(entity);
        }

        /// <summary>
        /// Creates an expression to map a <see cref="ButtonActionEntity"/> to a <see cref="ButtonAction"/>.
        /// </summary>
        /// <returns></returns>
        private static Expression<Func<ButtonActionEntity, ButtonAction>> CreateProjectionFunc()
        {
            // The nested Customer comes from the ButtonActionTypes alias, and only DomainName and
            // Server.Ipaddress are filled in, so its other members keep their defaults.
            return buttonAction => new ButtonAction
            {
                ButtonSerialNumber = buttonAction.ButtonSerialNumber,

                Customer = new Customer
                {
                    DomainName = buttonAction.Customer.DomainName,

                    Server = new Server
                    {
                        Ipaddress = buttonAction.Customer.Server.Ipaddress
                    }
                },

                CustomerId = buttonAction.CustomerId,
                Description = buttonAction.Description,
                Endpoint = buttonAction.Endpoint,
                OnClick = buttonAction.OnClick,
                OnDoubleClick = buttonAction.OnDoubleClick,
                OnHold = buttonAction.OnHold,
                SendAlert = buttonAction.SendAlert,
                SendAlertTo = buttonAction.SendAlertTo,
                SilenceTimeout = buttonAction.SilenceTimeout
            };
        }

        #endregion Projections

        #region Primary Key

        public static Expression<Func<ButtonActionEntity, bool>> CreatePkPredicate(ButtonAction dto)
        {
            // The closure captures dto itself, so its ButtonSerialNumber is read when the
            // predicate is evaluated rather than when it is created.
            return c => c.ButtonSerialNumber == dto.ButtonSerialNumber;
        }

        public static Expression<Func<ButtonActionEntity, bool>> CreatePkPredicate(IEnumerable<ButtonAction> dtos)
        {
            // The serial numbers are pulled from dtos inside the lambda, so the sequence is
            // enumerated when the predicate runs. An empty dtos yields a list that matches
            // nothing.
            return c => dtos.Select(d => d.ButtonSerialNumber).ToList().Contains(c.ButtonSerialNumber);
        }

        public static Func<ButtonActionEntity, bool> CreateInMemoryPkPredicate(ButtonAction dto)
        {
            return (c => c.ButtonSerialNumber == dto.ButtonSerialNumber);
        }

        #endregion Primary Key

        #region Updating

        public static void UpdateFromButtonAction(this ButtonActionEntity toUpdate, ButtonAction dto)
        {
            // A null entity or DTO makes the call a silent no-op rather than an error.
            if (toUpdate == null || dto == null) return;

            // The key is overwritten too, so a DTO with a different serial number re-keys the
            // entity. The Customer navigation is left as it was.
            toUpdate.ButtonSerialNumber = dto.ButtonSerialNumber;
            toUpdate.CustomerId = dto.CustomerId;
            toUpdate.Description = dto.Description;
            toUpdate.Endpoint = dto.Endpoint;
            toUpdate.OnClick = dto.OnClick;
            toUpdate.OnDoubleClick = dto.OnDoubleClick;
            toUpdate.OnHold = dto.OnHold;
            toUpdate.SendAlert = dto.SendAlert;
            toUpdate.SendAlertTo = dto.SendAlertTo;
            toUpdate.SilenceTimeout = dto.SilenceTimeout;
        }

        #endregion Updating
    }
}
