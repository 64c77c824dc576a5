/*
 * Checks that both projections copy all five call record fields, the nullable stamp included.
 */
using System.Collections.Generic;
using System.Linq;
using CloudDAL.Adapter54.EntityClasses;
using CloudDTO.Client.Persistence;
using Xunit;

namespace CloudDTO.Client.Tests
{
    /// <summary>
    /// The job of <see cref="CdrPersistence"/>.
    /// </summary>
    public class CdrPersistenceTests
    {
        [Fact]
        public void ProjectToCdr_MapsTheFiveFields()
        {
            var entities = new List<CdrEntity> { Sample.Make<CdrEntity>(1), Sample.Make<CdrEntity>(2) };

            var dtos = entities.AsQueryable().ProjectToCdr().ToList();

            Assert.Equal(2, dtos.Count);
            Sample.AssertCopied(entities[0], dtos[0]);
            Sample.AssertCopied(entities[1], dtos[1]);
            // The single overload must give the second entity the same result as the queryable
            // one.
            Sample.AssertCopied(entities[1], entities[1].ProjectToCdr());
        }
    }
}
