/*
 * Extends the stream parser contract so that its results are exposed as a list of TotalBinItem.
 */
using System.Collections.Generic;
using Dorvimex.Flowmeter.DataLogging.Parser.Total;

namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public interface ITotalParser : IParser
    {
        List<TotalBinItem> Items { get; }
    }
}
