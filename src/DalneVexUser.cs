/*
 * Models a user record as nested objects: DalneVexUser wraps a single DalneVexUserData under a
 * property named data, and that class holds the record's fields. Property names are lower snake
 * case, such as has_phone and is_banned, so a serializer that matches names exactly can fill them
 * from keys with the same spelling without extra attributes. Each property simply reads or writes
 * its private backing field with no checks, so a key that is absent leaves its default: null for
 * strings, arrays and objects, false for bools, and 0 for id.
 */
using Z.ExtensionMethods;

namespace Obsalin
{
    /// <summary>
    /// The outer type carries nothing but the data property, so its only role is to reflect a
    /// wrapper level around the record.
    /// </summary>
    public class DalneVexUser
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DalneVexUserData userData;

        /// <summary>
        /// Stays null until something assigns it, so code that reads data.phone or similar has to
        /// expect a null data first.
        /// </summary>
        public DalneVexUserData data
        {
            get
            {
                return this.userData;
            }
            set
            {
                this.userData = value;
            }
        }
    }

    /// <summary>
    /// Plain holder for one user's fields: no constructor, no defaults and no checks, so every
    /// value is whatever was last assigned.
    /// </summary>
    public class DalneVexUserData
    {
        /// <summary>
        /// Backing fields are hidden from the debugger with DebuggerBrowsable(Never) so each value
        /// shows once, under its property.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string aboutValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool anonymousValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool hasPhoneValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int idValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DalneVexUserImages[] imagesValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isBannedValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isBusinessValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isPhoneVisibleValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string langValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private object locationsValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string nameValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool nameProvidedValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string phoneValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DalneVexShowroomAddress showroomAddressValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string verificationStatusValue;

        public string about
        {
            get
            {
                return this.aboutValue;
            }
            set
            {
                this.aboutValue = value;
            }
        }

        public bool anonymous
        {
            get
            {
                return this.anonymousValue;
            }
            set
            {
                this.anonymousValue = value;
            }
        }

        /// <summary>
        /// has_phone and is_phone_visible are separate flags, and neither one is derived from
        /// whether the phone string is empty or null.
        /// </summary>
        public bool has_phone
        {
            get
            {
                return this.hasPhoneValue;
            }
            set
            {
                this.hasPhoneValue = value;
            }
        }

        /// <summary>
        /// As an int, id stays 0 when it is never set, so 0 cannot be told apart from an id that
        /// was not assigned.
        /// </summary>
        public int id
        {
            get
            {
                return this.idValue;
            }
            set
            {
                this.idValue = value;
            }
        }

        /// <summary>
        /// Holds the array reference as assigned, so it can be null or empty, and callers should
        /// check both before indexing.
        /// </summary>
        public DalneVexUserImages[] images
        {
            get
            {
                return this.imagesValue;
            }
            set
            {
                this.imagesValue = value;
            }
        }

        public bool is_banned
        {
            get
            {
                return this.isBannedValue;
            }
            set
            {
                this.isBannedValue = value;
            }
        }

        public bool is_business
        {
            get
            {
                return this.isBusinessValue;
            }
            set
            {
                this.isBusinessValue = value;
            }
        }

        public bool is_phone_visible
        {
            get
            {
                return this.isPhoneVisibleValue;
            }
            set
            {
                this.isPhoneVisibleValue = value;
            }
        }

        public string lang
        {
            get
            {
                return this.langValue;
            }
            set
            {
                this.langValue = value;
            }
        }

        /// <summary>
        /// Typed as object, so it takes whatever value is assigned with no shape checked, and
        /// callers must inspect its runtime type before use.
        /// </summary>
        public object locations
        {
            get
            {
                return this.locationsValue;
            }
            set
            {
                this.locationsValue = value;
            }
        }

        public string name
        {
            get
            {
                return this.nameValue;
            }
            set
            {
                this.nameValue = value;
            }
        }

        public bool name_provided
        {
            get
            {
                return this.nameProvidedValue;
            }
            set
            {
                this.nameProvidedValue = value;
            }
        }

        /// <summary>
        /// Stored exactly as assigned, with no formatting or validation applied here.
        /// </summary>
        public string phone
        {
            get
            {
                return this.phoneValue;
            }
            set
            {
                this.phoneValue = value;
            }
        }

        /// <summary>
        /// Holds a single nested object that is null when not assigned, so any access to its
        /// members needs a null check.
        /// </summary>
        public DalneVexShowroomAddress showroom_address
        {
            get
            {
                return this.showroomAddressValue;
            }
            set
            {
                this.showroomAddressValue = value;
            }
        }

        /// <summary>
        /// Kept as a free-form string, not an enum, so any status text is accepted and comparisons
        /// elsewhere depend on exact spelling.
        /// </summary>
        public string verification_status
        {
            get
            {
                return this.verificationStatusValue;
            }
            set
            {
                this.verificationStatusValue = value;
            }
        }
    }
}
