/*
 * Fills itself on construction with two fixed output-criteria entries, group level first, then
 * product level.
 */
using System.Collections.Generic;
namespace Model {
    public class OutputCriteriaList:List<OutputCriteriaForShortage> {
        public OutputCriteriaList() {
            // The integer codes are 1 for group level and 0 for product level.
            Add(new OutputCriteriaForShortage() { OutputCriteriaText = "Group Level", OutputCriteriaInt = 1});
            Add(new OutputCriteriaForShortage() { OutputCriteriaText = "Product Level", OutputCriteriaInt=0});
        }
    }
}
