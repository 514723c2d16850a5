/*
 * Translates an addon identifier into a display name through a fixed table of exact string
 * matches. An identifier that is not in the table is handed back unchanged, so the caller can show
 * whatever it receives.
 */
namespace RendaTo.Control
{
    public class AddonController
    {
        /// <summary>
        /// Returns the display name for a known identifier; for example "BOY_E7_B1DB" gives
        /// "DashBoard". The 32-bit and 64-bit usability identifiers each get their own label, told
        /// apart by the "(64 Bit)" suffix.
        /// </summary>
        public string GetHumanAddonName(string addonName)
        {
            // A C# switch on a string compares ordinally and case-sensitively, so "boy_toolbox" or
            // a name with surrounding spaces does not match any case and falls to the default.
            switch (addonName)
            {
                case "BOY_USABILITY":
                    {
                        return "B1 Usability Package";
                    }
                case "BOY_USABILITY_X64":
                    {
                        return "B1 Usability Package (64 Bit)";
                    }
                case "BOY_MAILCHIMP":
                    {
                        return "Mailchimp";
                    }
                case "BOY_60_AddAndEditMenus":
                    {
                        return "Add and Edit Menus";
                    }
                case "BOY_85_B1PRINT":
                    {
                        return "B1 Print and Delivery";
                    }
                case "BOY_B1TESTER":
                    {
                        return "B1Tester";
                    }
                case "BOY_DEFAUL_DATA":
                    {
                        return "Default Data";
                    }
                case "BOY_E7_B1DB":
                    {
                        return "DashBoard";
                    }
                case "BOY_FUNCTION_BUTTONS":
                    {
                        return "Function Buttons";
                    }
                case "BOY_I7_RCMC":
                    {
                        return "Right click menu creator";
                    }
                case "BOY_IPT":
                    {
                        return "Item Placement Tool";
                    }
                case "BOY_MANDATORY_FIELDS":
                    {
                        return "Mandatory Fields";
                    }
                case "BOY_MDM":
                    {
                        return "Master Data Manager";
                    }
                case "BOY_QUICKCREATE":
                    {
                        return "Quick Create";
                    }
                case "BOY_RECURRING_INVOICES":
                    {
                        return "Recurring Invoices";
                    }
                case "BOY_TOOLBOX":
                    {
                        return "Toolbox";
                    }
                // Unknown identifiers, including null, are returned as they are instead of raising
                // an error, so the result is null only when the input is null.
                default:
                    {
                        return addonName;
                    }
            }
        }
    }
}
