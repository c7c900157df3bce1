using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;

namespace winreg.ViewModel
{
    internal partial class CreateOvCRHZViewModel : ObservableObject
    {
        // Define a delegate for the focus callback
        public delegate void RequestFocusFirstField();

        /// <summary>
        /// One ancestry entry of a record; the struct itself enforces no range on blood or
        /// priority.
        /// </summary>
        private struct BloodStruct
        {
            public string raceCode;  // Notifiable_Disease.NE_Code of the blood
            public string raceName;  // Notifiable_Disease.NE_Name of the blood
            public double blood;     // Percentage of the blood
            public int priority;     // Priority of the race
        }

        /// <summary>
        /// Fields are referred to by name as strings, so renaming a State member silently breaks
        /// the matching rule.
        /// </summary>
        private struct ValidationStruc
        {
            public string visibilityFieldName; // Name of the field in the State class which will have its control visibility set to Visible if the validation fails
            public string valueFieldName;      // Name of the field in the State class which will have its value set to valid value
            public string foregroundFieldName; // Name of the field in the State class which will have its value changed to valid Foreground color
            public string validationClassName; // Name of the class containing the validation function
            /// <summary>
            /// The field name says "in error" while true selects Warning, so take the meaning from
            /// this comment's rule, not the name.
            /// </summary>
            public bool bSetValueInError;      // Indicates that the visibilityFieldName of State will be set to Error value if false and to Warning value if true
            /// <summary>
            /// Callers must allow for null here.
            /// </summary>
            public List<object> possibleValues; // Possible values in the form of object stored in a List. This field is assigned null if the validation method is ValidateAgeBinetSimon
        }

        /// <summary>
        /// Ordered by rising severity.
        /// </summary>
        private enum EMessageTypes
        {
            Info,
            Warning,
            Error
        }
    }
}
