using System;
using IxvaVio.Classes;
using Xunit;

namespace BackEnd.Tests
{
    public class ChangeScriptTests
    {
        [Fact]
        public void ReadsVersionAndCloudFlagFromScriptName()
        {
            var cloud = new ChangeScript("3_2.Cloud.15.sql");
            Assert.Equal(new Version(3, 2, 15), cloud.Version);
            Assert.True(cloud.Cloud);
            var local = new ChangeScript("3_12.7.sql");
            Assert.Equal(new Version(3, 12, 7), local.Version);
            Assert.False(local.Cloud);
            Assert.Equal("3.12.7", local.MajorMinorBuildString);
        }

        [Fact]
        public void ScriptSplitsIntoBatchesAtGo()
        {
            var script = new ChangeScript("1_0.1.sql") { Script = "CREATE TABLE A (x int)\nGO;\n \nGO;SELECT 1" };
            Assert.Equal(new[] { "CREATE TABLE A (x int)", "SELECT 1" }, script.ScriptArray);
            script.Script = "SELECT 2";
            Assert.Equal(new[] { "SELECT 2" }, script.ScriptArray);
        }
    }
}
