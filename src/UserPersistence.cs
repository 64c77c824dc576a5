using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using CloudDTO.Client.DtoClasses;
using CloudDAL.Adapter54.EntityClasses;

namespace CloudDTO.Client.Persistence
{
	/// <summary>
	/// Contains the predefined persistence expressions and access methods
	/// for the User DTO and the UserEntity entity. 
	/// </summary>
	public static class UserPersistence
	{
		#region Class Member Definitions

		private static readonly Expression<System.Func<UserEntity, User>> _projectorExpression;
		private static readonly System.Func<UserEntity, User> _compiledProjector;
			
		#endregion

		/// <summary>
		/// Static CTor for defining the ProjectorExpression containing the projection expression.
		/// </summary>
		static UserPersistence() 
		{
			// only create the expression once. 
			_projectorExpression = CreateProjectionFunc();
			// A second, separate expression instance is built here; both produce the same User
			// fields.
			_compiledProjector = CreateProjectionFunc().Compile();
		}
			
		/// <summary>
		/// Projects the given queryable, which should have type UserEntity, into User elements. 
		/// </summary>
		/// <param name="baseQuery">Query to project.</param>
		/// <returns>IQueryable with User as element type</returns>
		public static IQueryable<User> ProjectToUser(this IQueryable<UserEntity> baseQuery)
		{
			// Passes the expression tree rather than the compiled delegate so a LINQ provider can
			// translate the member assignments into the query.
			return baseQuery.Select(_projectorExpression);
		}


		/// <summary>
		/// Projects the given entity into a User instance.
		/// </summary>
		/// <param name="entity">Entity to project</param>
		/// <returns>Entity projected to a  User instance</returns>
		public static User ProjectToUser(this UserEntity entity)
		{
			// Uses the delegate compiled once in the static constructor, so no expression
			// compilation happens per call; a null entity makes the member access throw.
			return _compiledProjector(entity);
		}


		/// <summary>
		/// Creates the expression which produces User elements out of UserEntity instances, for internal use to update the internal 
		/// static singletons.
		/// </summary>
		/// <returns>Expression which produces User elements out of UserEntity instances</returns>
		private static Expression<System.Func<UserEntity, User>> CreateProjectionFunc()
		{
			// Only plain member assignments are used so the expression stays translatable by a
			// query provider; a field added here also has to be added to UpdateFromUser.
			return (p) =>	new User()
				{
					CustomerId = p.CustomerId, 
					DiversionEnabled = p.DiversionEnabled, 
					Email = p.Email, 
					Enabled = p.Enabled, 
					ExDirectory = p.ExDirectory, 
					Extension = p.Extension, 
					Firstname = p.Firstname, 
					InfoDepartment = p.InfoDepartment, 
					InfoOther = p.InfoOther, 
					InfoTitle = p.InfoTitle, 
					Lastname = p.Lastname, 
					MobileEnabled = p.MobileEnabled, 
					MobileNumber = p.MobileNumber, 
					UserId = p.UserId
				};
		}
		
		
		/// <summary>
		/// Creates the expression which selects the UserEntity instance represented by the primary key values specified in the passed in dto object.
		/// </summary>
		/// <param name="dto">The dto with the pk fields set.</param>
		/// <returns>Expression which selects the UserEntity instance represented by the primary key values specified in the passed in dto object.</returns>
		public static Expression<System.Func<UserEntity, bool>> CreatePkPredicate(User dto)
		{
			// The predicate captures the dto, not its value, so a change to dto.UserId before the
			// query runs changes which record is selected.
			return (e) => (e.UserId == dto.UserId);
		}
		
		/// <summary>
		/// Creates the expression which selects the UserEntity instances represented by the primary key values specified in the passed in dtos.
		/// </summary>
		/// <param name="dtos">The dtos with the pk fields set.</param>
		/// <returns>Expression which selects the UserEntity instances represented by the primary key values specified in the passed in dtos.</returns>
		public static Expression<System.Func<UserEntity, bool>> CreatePkPredicate(IEnumerable<User> dtos) 
		{
			// The id list is built inside the expression, so dtos is read again each time the
			// predicate is evaluated; an empty sequence gives a list that matches no entity.
			return (e) => (dtos.Select(d => d.UserId).ToList().Contains(e.UserId));
		}
		
		/// <summary>
		/// Creates the predicate expression which selects the UserEntity instance represented by the primary key values specified
		/// in the passed in dto.
		/// </summary>
		/// <param name="dto">The dto with the pk fields set.</param>
		/// <returns>The predicate to select the right entity single in memory.</returns>
		public static System.Func<UserEntity, bool> CreateInMemoryPkPredicate(User dto)
		{
			return (e) => (e.UserId == dto.UserId);
		}

		
		/// <summary>
		/// Updates the passed in toUpdate entity with the contents of the dto passed in. 
		/// </summary>
		/// <param name="toUpdate">UserEntity to update</param>
		/// <param name="dto">User to copy fields from</param>
		public static void UpdateFromUser(this UserEntity toUpdate, User dto)
		{
			// A null on either side leaves the entity untouched without signalling an error.
			if(toUpdate == null || dto == null)
			{
				return;
			}
			toUpdate.CustomerId = dto.CustomerId;
			toUpdate.DiversionEnabled = dto.DiversionEnabled;
			toUpdate.Email = dto.Email;
			toUpdate.Enabled = dto.Enabled;
			toUpdate.ExDirectory = dto.ExDirectory;
			toUpdate.Extension = dto.Extension;
			toUpdate.Firstname = dto.Firstname;
			toUpdate.InfoDepartment = dto.InfoDepartment;
			toUpdate.InfoOther = dto.InfoOther;
			toUpdate.InfoTitle = dto.InfoTitle;
			toUpdate.Lastname = dto.Lastname;
			toUpdate.MobileEnabled = dto.MobileEnabled;
			// UserId is never copied, so the key of the stored record never changes through this
			// method.
			toUpdate.MobileNumber = dto.MobileNumber;
		}

	}
}
