/*
 * Holds minimum and maximum bounds for the read weight and for the weight, plus an error text.
 */
using BizEntity;

namespace ElroLin.Helpers
{
    public class CodeWeightInfo
    {
        public double ReadWeightMin { get; set; }
        public double ReadWeightMax { get; set; }
        public double WeightMin { get; set; }
        public double WeightMax { get; set; }
        public string WeightError { get; set; }
    }
}
