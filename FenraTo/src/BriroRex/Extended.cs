using AppControls;

namespace BriroRex
{
    public static class Extended
    {
        public static string GetCurrentFormState(this Operations vOperations)
        {
            string lFormState = string.Empty;
            // Any other state leaves the result as an empty string.
            switch (vOperations.CurrFormState)
            {
                case FormStates.Insert:
                    lFormState = "I";
                    break;
                case FormStates.Update:
                    lFormState = "U";
                    break;
                case FormStates.Delete:
                    lFormState = "D";
                    break;
                case FormStates.Select:
                    if (vOperations.CurrCRUDStyle == CRUDStyle.Grid)
                        lFormState = "I";
                    else
                        lFormState = "C";
                    break;
            }
            return lFormState;
        }
    }
}
