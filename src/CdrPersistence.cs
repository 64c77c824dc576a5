/*
 * Turns call detail records from the data layer into client Cdr objects. A single expression-tree
 * mapping is built once, used as-is for database queries and compiled for already-loaded entities.
 * No key predicates or update helpers exist here, so the mapping runs only one way.
 */
using CloudDTO.Client.DtoClasses;
using System;
using System.Linq;
using System.Linq.Expressions;
using CdrEntity = CloudDAL.Adapter54.EntityClasses.CdrEntity;

namespace CloudDTO.Client.Persistence
{
    /// <summary>
    /// Provides persistence and projection logic mapping between <see cref="CdrEntity"/> and <see cref="Cdr"/>.
    /// </summary>
    public static class CdrPersistence
    {
        #region Fields

        private static readonly Expression<Func<CdrEntity, Cdr>> _projectorExpression;
        private static readonly Func<CdrEntity, Cdr> _compiledProjector;

        static CdrPersistence()
        {
            _projectorExpression = CreateProjectionFunc();
            // A second tree is built and compiled so that single entities can be mapped without
            // going through a query provider.
            _compiledProjector = CreateProjectionFunc().Compile();
        }

        #endregion Fields

        #region Projections

        public static IQueryable<Cdr> ProjectToCdr(this IQueryable<CdrEntity> baseQuery)
        {
            return baseQuery.Select(_projectorExpression);
        }

        public static Cdr ProjectToCdr(this CdrEntity entity)
        {
            // A null entity throws NullReferenceException, because the delegate reads its members
            // directly.
            return _compiledProjector(entity);
        }

        /// <summary>
        /// Creates an expression to map a <see cref="CdrEntity"/> to a <see cref="Cdr"/>.
        /// </summary>
        /// <returns></returns>
        private static Expression<Func<CdrEntity, Cdr>> CreateProjectionFunc()
        {
            // Only these five fields are carried over, and any other members of Cdr keep their
            // defaults.
            return cdr => new Cdr
            {
                ALeg = cdr.ALeg,
                Answersec = cdr.Answersec,
                AnswerStamp = cdr.AnswerStamp,
                Billsec = cdr.Billsec,
                BLeg = cdr.BLeg
            };
        }

        #endregion Projections
    }
}
