/*
 * Checks that a fresh Host resolves the module's registrator, and that an unsigned INT column gets
 * MySqlUnsignedIntegerGenerator as its default generator.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DataGeneration.MySql.Generators.Base;
using Xunit;

namespace Tests
{
	public class ModuleTests
	{
		[Fact]
		public void AttachedModuleServesItsRegistratorAndTheUnsignedIntGenerator()
		{
			var host = new Host();
			Assert.IsType<MySqlDataGeneratorRegistrator>(host.Container.Resolve<IDgRegistrator>());
			var column = host.DgColumn(Host.Column("id", "INT", unsigned: true));
			Assert.Equal(typeof(MySqlUnsignedIntegerGenerator), host.Registrator.GetGeneratorInfo(column).GeneratorType);
		}
	}
}
