using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    public class PeriodProperty : Property
    {
        public DateProperty Begin { get; set; }
        public DateProperty End { get; set; }

        /// <summary>
        /// Begin and End must be set before calling this. The result is "begin&lt;!&gt;end" and
        /// null when either side serializes empty.
        /// </summary>
        public override string SerializeValue() {
            var begin = Begin.SerializeValue();
            var end = End.SerializeValue();

            if (!string.IsNullOrEmpty(begin) && !string.IsNullOrEmpty(end))
                return string.Join("<!>", Begin.SerializeValue(), End.SerializeValue());
            return null;
        }

        public override string GetDisplayValue() => SerializeValue();

        /// <summary>
        /// The value is ignored unless it splits into exactly two parts around "&lt;!&gt;". Begin
        /// and End must already exist.
        /// </summary>
        public override void DeserializeValue(string val)
        {
            if (string.IsNullOrEmpty(val))
                return;
            var s = val.Split(new [] {"<!>"}, System.StringSplitOptions.None);
            if (s.Length == 2)
            {
                Begin.DeserializeValue(s[0]);
                End.DeserializeValue(s[1]);
            }
        }

        /// <summary>
        /// Produces a JSON object with Begin and End holding each date's own value.
        /// </summary>
        public override string GetValue() => JsonConvert.SerializeObject(new {Begin = Begin.GetValue(), End = End.GetValue()});
    }
}
