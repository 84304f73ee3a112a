/*
 * Checks how ParameterParser.ParseParameters turns a command-line array into its properties:
 * switches that take the following value, switches that choose a tab, a switch that changes the
 * main view state, and plain flags. MainViewState is read by reflection and compared by its
 * ToString name.
 */
using Com.Hp.Evraria.Lfp.Pu.Axl;
using Xunit;

namespace Axl.Tests
{
    public class ParameterParserTests
    {
        /// <summary>
        /// The window state (a WPF type, which the tests do not compile against) by its name.
        /// </summary>
        private static string MainViewState(ParameterParser param)
        {
            // GetProperty returns null when no public property of that name exists, so the test
            // would end with a NullReferenceException rather than a failed assertion.
            return typeof(ParameterParser).GetProperty("MainViewState").GetValue(param).ToString();
        }

        [Fact]
        public void PrinterSwitchTakesTheQueueNameAndATabSwitchTheTab()
        {
            ParameterParser param = ParameterParser.ParseParameters(new[] { "-printer", "HP DesignJet T1700", "-ColorCenter" });

            Assert.Equal("HP DesignJet T1700", param.QueueName);
            Assert.Equal("Color Center", param.TabName);
            Assert.Equal("Normal", MainViewState(param));
        }

        [Fact]
        public void MonitorStartsTheMainViewMinimized()
        {
            // The spaces and capitals in the switch make this test pass only if the parser trims
            // the argument and matches it without regard to case.
            ParameterParser param = ParameterParser.ParseParameters(new[] { " -MONITOR " });

            Assert.Equal("Minimized", MainViewState(param));
            Assert.False(param.Delay);
        }

        [Fact]
        public void DelayIsSet()
        {
            Assert.True(ParameterParser.ParseParameters(new[] { "-delay" }).Delay);
        }

        [Fact]
        public void JobUUIDTakesTheValueThatFollows()
        {
            ParameterParser param = ParameterParser.ParseParameters(new[] { "-jobUUID", "7f3c2a10-0001" });

            Assert.True(param.Job);
            Assert.Equal("7f3c2a10-0001", param.JobUUID);
        }

        [Fact]
        public void PrinterSwitchWithoutItsValueLeavesNoQueue()
        {
            // -printer is the last argument, so it has no value to take; QueueName is then empty
            // rather than null, while -support still chooses its tab.
            ParameterParser param = ParameterParser.ParseParameters(new[] { "-support", "-printer" });

            Assert.Equal(string.Empty, param.QueueName);
            Assert.Equal("Support", param.TabName);
        }
    }
}
