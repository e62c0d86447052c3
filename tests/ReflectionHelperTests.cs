using System;
using SkinControl.Methods;
using Xunit;

namespace SkinControl.Tests
{
    public class ReflectionHelperTests
    {
        [Fact]
        public void CreatesAControlByItsName()
        {
            Assert.IsType<SkinButton>(ReflectionHelper.CreateInstance<SkinButton>("SkinControl", "SkinControl", "SkinButton"));
            Assert.IsType<SkinStatic>(ReflectionHelper.CreateInstance<SkinStatic>("SkinControl.SkinStatic", "SkinControl"));
        }

        [Fact]
        public void OnlyTheNamespaceFormGivesDefaultWhenItFails()
        {
            Assert.Null(ReflectionHelper.CreateInstance<SkinButton>("SkinControl", "SkinControl", "NoSuchControl"));
            Assert.Null(ReflectionHelper.CreateInstance<SkinCheckBox>("SkinControl", "SkinControl", "SkinButton"));
            Assert.Null(ReflectionHelper.CreateInstance<SkinButton>("NoSuchAssembly", "SkinControl", "SkinButton"));
            Assert.ThrowsAny<Exception>(() => ReflectionHelper.CreateInstance<SkinButton>("SkinControl.NoSuchControl", "SkinControl"));
        }
    }
}
