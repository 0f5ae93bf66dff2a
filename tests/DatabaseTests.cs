/*
 * Checks that Run.initializeProgram loads the sample database, that measures and groups can be
 * looked up by code, that unknown codes and options are reported through err, and that a missing
 * database file throws.
 */
using System;
using System.IO;
using retrofit;
using Xunit;

namespace tests
{
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test and disposes it afterwards, so Run's static
        /// state is torn down before the next test initializes it again.
        /// </summary>
        public void Dispose()
        {
            Run.terminateProgram();
        }

        [Fact]
        public void InitializeLoadsMeasuresAndGroups()
        {
            Assert.Empty(Sample.Initialize(0));
            string[] err = new string[0];

            measure wall = Run.getOneMeasure("030102", ref err);
            Assert.Equal("Exterior wall insulation", wall.text[0]);
            Assert.Equal(4, wall.numOptions);
            Assert.Equal(wall.numOptions, wall.options[1].Length);
            Assert.Equal("0", wall.defaultValue);

            measure boiler = Run.getOneMeasure("050101", ref err);
            Assert.Equal("Boiler efficiency", boiler.text[0]);
            Assert.Null(boiler.options[0]);
            Assert.Equal("0.7", boiler.defaultValue);

            group envelope = Run.getOneGroup("03", ref err);
            Assert.Equal("Building envelope", envelope.text[0]);
            Assert.Empty(err);

            // Each unknown code adds one message to err, which was empty before, so these two
            // calls leave two.
            Run.getOneMeasure("999999", ref err);
            Run.getOneGroup("99", ref err);
            Assert.Equal(2, err.Length);
        }

        [Fact]
        public void OptionNotOfferedAddsItsMessage()
        {
            string[] err = new string[0];
            string[] options = Sample.Options(0);
            // Index 2 is the shape row, which offers only "Wing", so the single message names the
            // Shape option type.
            options[2] = "Tower";
            Run.initializeProgram(new[] { Sample.Folder }, Sample.BuildingInput(0), options, ref err);
            Assert.Contains("Shape", Assert.Single(err));
        }

        [Fact]
        public void FolderWithoutDatabaseThrows()
        {
            string[] err = new string[0];
            // A fresh folder name holds no database file, so opening the connection throws.
            string folder = Path.GetTempPath() + Guid.NewGuid() + "/";
            Assert.Throws<FileNotFoundException>(() =>
                Run.initializeProgram(new[] { folder }, Sample.BuildingInput(0), Sample.Options(0), ref err));
        }

        [Fact]
        public void InitializeWorksAgainAfterTerminate()
        {
            Assert.Empty(Sample.Initialize(1));
            Run.terminateProgram();
            Assert.Empty(Sample.Initialize(2));
            string[] err = new string[0];
            Assert.Equal("030101", Run.getOneMeasure("030101", ref err).code);
        }
    }
}
