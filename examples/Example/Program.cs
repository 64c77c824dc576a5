/*
 * Builds customers, button actions, call records and users as in-memory lists, runs the
 * persistence extensions over them and prints one line per result. For each kind it projects a
 * whole queryable and then a single entity. Keyed kinds then filter by one key, by several keys
 * and with the in-memory predicate, and finally copy an edited client object back onto its entity.
 * The single projections are reused as keys and as the edited objects, so each read step must run
 * before its save step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CloudDAL.Adapter54.EntityClasses;
using CloudDTO.Client.DtoClasses;
using CloudDTO.Client.Persistence;

// Runs each job of the library on entities built in memory and prints one line a result.
var server = new ServerEntity { Ipaddress = "127.0.0.1" };
// Both customers share one server entity. Acme has no welcome sound, so its null
// WelcomeSoundFilesId becomes 3 only through the save further down.
var acme = new CustomerEntity { CustomerId = 1, Active = true, DomainName = "acme.test", MainNumber = "0100", Name = "Acme", Server = server };
var globex = new CustomerEntity { CustomerId = 2, Active = false, DomainName = "globex.test", MainNumber = "0200", Name = "Globex", WelcomeSoundFilesId = 7, Server = server };
var customers = new List<CustomerEntity> { acme, globex };
// Each button action holds its customer, and that customer holds the server; the rule tests expect
// a single projection to throw when either is missing.
var buttonActions = new List<ButtonActionEntity>
{
    new ButtonActionEntity { ButtonSerialNumber = "BTN-1", Customer = acme, CustomerId = 1, Description = "Front desk", OnClick = "call", SilenceTimeout = 30 },
    new ButtonActionEntity { ButtonSerialNumber = "BTN-2", Customer = globex, CustomerId = 2, Description = "Lobby", OnHold = "alert", SendAlert = true, SendAlertTo = "ops@globex.test" }
};
// The second record has no answer stamp, so the loop below prints never for it.
var cdrs = new List<CdrEntity>
{
    new CdrEntity { ALeg = "0100", BLeg = "0200", Answersec = 3, Billsec = 60, AnswerStamp = new DateTime(2026, 12, 1, 9, 0, 0) },
    new CdrEntity { ALeg = "0200", BLeg = "0300", Answersec = 0, Billsec = 0 }
};
var users = new List<UserEntity>
{
    new UserEntity { UserId = 10, CustomerId = 1, Firstname = "Ada", Lastname = "Lane", Extension = "201", Enabled = true },
    new UserEntity { UserId = 11, CustomerId = 2, Firstname = "Ben", Lastname = "Moss", Extension = "202", MobileEnabled = true, MobileNumber = "0700" }
};

// Button actions read.
foreach (var dto in buttonActions.AsQueryable().ProjectToButtonAction())
{
    Console.WriteLine($"button action {dto.ButtonSerialNumber}: {dto.Description}, {dto.Customer.DomainName} on {dto.Customer.Server.Ipaddress}");
}
// Kept for the two-key lookup and for the save, which puts its edited fields back onto the first
// entity.
var firstAction = buttonActions[0].ProjectToButtonAction();
Console.WriteLine($"single button action {firstAction.ButtonSerialNumber}: {firstAction.Description}");

// Button actions found by key.
var lobby = new ButtonAction { ButtonSerialNumber = "BTN-2" };
// The key object carries only its serial number, which is all the predicate needs; Single throws
// unless exactly one entity matches.
Console.WriteLine($"button action by key: {buttonActions.AsQueryable().Where(ButtonActionPersistence.CreatePkPredicate(lobby)).Single().Description}");
// Matches any of the given keys and keeps list order, so this prints BTN-1, BTN-2.
var both = buttonActions.AsQueryable().Where(ButtonActionPersistence.CreatePkPredicate(new[] { firstAction, lobby })).Select(b => b.ButtonSerialNumber);
Console.WriteLine($"button actions by keys: {string.Join(", ", both)}");
Console.WriteLine($"button action in memory: {buttonActions.Single(ButtonActionPersistence.CreateInMemoryPkPredicate(lobby)).Description}");

// A button action saved.
firstAction.Description = "Reception";
firstAction.SilenceTimeout = 45;
// The button action tests expect the entity to keep its own customer object, so this prints
// Reception with timeout 45.
buttonActions[0].UpdateFromButtonAction(firstAction);
Console.WriteLine($"saved button action {buttonActions[0].ButtonSerialNumber}: {buttonActions[0].Description}, timeout {buttonActions[0].SilenceTimeout}");

// CDRs read.
foreach (var dto in cdrs.AsQueryable().ProjectToCdr())
{
    // A null AnswerStamp skips the format call and falls back to never.
    Console.WriteLine($"cdr {dto.ALeg} -> {dto.BLeg}: answered {dto.AnswerStamp?.ToString("s") ?? "never"}, billed {dto.Billsec}s");
}
var firstCdr = cdrs[0].ProjectToCdr();
Console.WriteLine($"single cdr {firstCdr.ALeg}, answer after {firstCdr.Answersec}s");

// Customers read.
foreach (var dto in customers.AsQueryable().ProjectToCustomer())
{
    Console.WriteLine($"customer {dto.CustomerId}: {dto.Name} ({dto.DomainName}), active {dto.Active}");
}
var acmeDto = acme.ProjectToCustomer();
Console.WriteLine($"single customer {acmeDto.CustomerId}: {acmeDto.Name}");

// Customers found by key.
var globexKey = new Customer { CustomerId = 2 };
Console.WriteLine($"customer by key: {customers.AsQueryable().Where(CustomerPersistence.CreatePkPredicate(globexKey)).Single().Name}");
// Only the keys count: the full acmeDto and the bare globexKey both match, giving Acme, Globex.
var bothCustomers = customers.AsQueryable().Where(CustomerPersistence.CreatePkPredicate(new[] { acmeDto, globexKey })).Select(c => c.Name);
Console.WriteLine($"customers by keys: {string.Join(", ", bothCustomers)}");
Console.WriteLine($"customer in memory: {customers.Single(CustomerPersistence.CreateInMemoryPkPredicate(globexKey)).Name}");

// A customer saved.
acmeDto.Name = "Acme Ltd";
acmeDto.WelcomeSoundFilesId = 3;
// The customer tests expect every field but CustomerId to be copied, so the key stays 1.
acme.UpdateFromCustomer(acmeDto);
Console.WriteLine($"saved customer {acme.CustomerId}: {acme.Name}, welcome sound {acme.WelcomeSoundFilesId}");

// Users read.
foreach (var dto in users.AsQueryable().ProjectToUser())
{
    Console.WriteLine($"user {dto.UserId}: {dto.Firstname} {dto.Lastname}, extension {dto.Extension}");
}
var ada = users[0].ProjectToUser();
Console.WriteLine($"single user {ada.UserId}: {ada.Firstname}");

// Users found by key.
var benKey = new User { UserId = 11 };
Console.WriteLine($"user by key: {users.AsQueryable().Where(UserPersistence.CreatePkPredicate(benKey)).Single().Firstname}");
var bothUsers = users.AsQueryable().Where(UserPersistence.CreatePkPredicate(new[] { ada, benKey })).Select(u => u.Firstname);
Console.WriteLine($"users by keys: {string.Join(", ", bothUsers)}");
Console.WriteLine($"user in memory: {users.Single(UserPersistence.CreateInMemoryPkPredicate(benKey)).Firstname}");

// A user saved.
ada.Email = "ada@acme.test";
ada.DiversionEnabled = true;
// The user tests expect every field but UserId to be copied, so the user keeps id 10.
users[0].UpdateFromUser(ada);
Console.WriteLine($"saved user {users[0].UserId}: {users[0].Email}, diversion {users[0].DiversionEnabled}");
