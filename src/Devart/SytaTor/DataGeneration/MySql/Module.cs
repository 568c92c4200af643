using System.Reflection;
using System.Runtime.InteropServices;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.Shell;
namespace Devart.SytaTor.DataGeneration.MySql
{
    /// <summary>	
    /// Represents the definition of <see cref="T:Devart.SytaTor.DataGeneration.MySql.Module"/> class.	
    /// </summary>	
    [Guid("3C2A72D7-E48C-4292-802B-60E9EFD8ABFF")]
    public class Module : DgModule
    {
        /// <summary>	
        /// Initializes a new instance of the <see cref="T:Devart.SytaTor.DataGeneration.MySql.Module"/> class.	
        /// </summary>	
        public Module()
            : base(Constants.MySqlProviderId)
        {
        }

        /// <summary>	
        /// Attaches this extension.	
        /// </summary>	
        public override void Attach()
        {
            // The base attach runs first; the container for Provider is fetched right after it.
            base.Attach();

            IIocContainer container = ServiceManager.GetContainer(Provider);

            IDgRegistrator registrator = container.Resolve<IDgRegistrator>();

            // Generators in this assembly are registered first, then those found in the custom
            // generators directory.
            registrator.Register(Assembly.GetExecutingAssembly());

            // The directory comes from IDgHelper, which is registered with plain Register.
            registrator.Register(container.Resolve<IDgHelper>().GetCustomGeneratorsDirectory());
        }

        /// <summary>	
        /// Creates an option group.	
        /// </summary>	
        /// <param name="id">The id value of option group to be created.</param>	
        public override IOptionGroup CreateOptionGroup(string id)
        {
            // The id is matched without regard to case, so "mysqldatagenerationsync" also yields
            // the sync option group.
            if (System.String.Compare(id, "MySqlDataGenerationSync", System.StringComparison.OrdinalIgnoreCase) == 0)
            {
                return new Options.DataSyncOptionGroup();
            }

            // Any other id is left to the base module.
            return base.CreateOptionGroup(id);
        }
    }
}
