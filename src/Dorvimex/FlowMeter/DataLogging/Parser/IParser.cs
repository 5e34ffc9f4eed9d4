/*
 * Declares a contract for parsing a stream; Parse returns nothing, so results stay with the
 * implementer.
 */
using System.IO;

namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public interface IParser
    {
        void Parse(Stream stream);
    }
}
