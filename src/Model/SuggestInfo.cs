using System.ComponentModel;

namespace sweet.stock.core.Model
{
    /// <summary>
    /// One stock suggestion; the first property keys the row when shown in a list.
    /// </summary>
    public class SuggestInfo
    {
        [Description("Code")]
        public string Code { get; set; }

        [Description("Name")]
        public string Name { get; set; }
    }
}
