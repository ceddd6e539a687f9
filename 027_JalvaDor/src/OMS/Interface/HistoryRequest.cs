/*
 * Carries the parameters of a bar-history query, with no behavior or validation of its own.
 */
namespace JalvaDor.OMS.Interface
{
    public class HistoryRequest
    {
        public string Symbol { get; set; }
        public Periodicity Periodicity { get; set; }
        public int BarSize { get; set; }
        public int BarCount { get; set; }
    }
}
