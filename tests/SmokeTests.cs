namespace EPDB_GalbelorPartDataBase.Tests
{
	using NUnit.Framework;

	public class SmokeTests
	{
		[Test]
		public void ToolsAssemblyLoads()
		{
			Assert.That(typeof(Tools.SqlListParameters).Assembly.GetName().Name, Is.EqualTo("Tools"));
		}
	}
}
