/*
 * Checks the user extensions: both projections copy every field, the key predicates pick users by
 * UserId, and the update copies everything but the id.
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
    /// The jobs of <see cref="UserPersistence"/>.
    /// </summary>
    public class UserPersistenceTests
    {
        [Fact]
        public void ProjectToUser_MapsEveryField()
        {
            var entities = new List<UserEntity> { Sample.Make<UserEntity>(1), Sample.Make<UserEntity>(2) };

            var dtos = entities.AsQueryable().ProjectToUser().ToList();

            Assert.Equal(2, dtos.Count);
            Sample.AssertCopied(entities[0], dtos[0]);
            Sample.AssertCopied(entities[1], dtos[1]);
            Sample.AssertCopied(entities[1], entities[1].ProjectToUser());
        }

        [Fact]
        public void PkPredicates_PickTheUsersWithThoseIds()
        {
            // Ids are seed*100 plus the property index, so seeds 1 to 3 give ids in the 100s, 200s
            // and 300s.
            var entities = new List<UserEntity> { Sample.Make<UserEntity>(1), Sample.Make<UserEntity>(2), Sample.Make<UserEntity>(3) };
            var first = new User { UserId = entities[0].UserId };
            var third = new User { UserId = entities[2].UserId };

            Assert.Same(entities[2], entities.AsQueryable().Where(UserPersistence.CreatePkPredicate(third)).Single());
            // Both keys match, and the results come back in list order, first then third.
            Assert.Equal(new[] { entities[0], entities[2] }, entities.AsQueryable().Where(UserPersistence.CreatePkPredicate(new[] { first, third })));
            Assert.Same(entities[2], entities.Single(UserPersistence.CreateInMemoryPkPredicate(third)));
        }

        [Fact]
        public void UpdateFromUser_CopiesEveryFieldButTheUserId()
        {
            var entity = Sample.Make<UserEntity>(1);
            var dto = Sample.Make<User>(2);

            entity.UpdateFromUser(dto);

            // UserId is left out of the comparison, since it is the one field expected to differ.
            Sample.AssertCopied(dto, entity, "UserId");
            // The entity keeps its seed-1 id; the seed-2 DTO's id in the 200s is ignored.
            Assert.Equal(Sample.Make<UserEntity>(1).UserId, entity.UserId);
        }
    }
}
