/*
 * Adds or edits one contact person line inside a business partner through the DI API. Both methods
 * load the partner named by CardCode, work on its ContactEmployees collection and pass text fields
 * through ShortenString. They save by updating the whole partner and, in finally, release the
 * collection and the partner COM objects. Create returns the internal code of the line it wrote;
 * Update returns an empty result and throws when the contact code is not found.
 */
using System.Runtime.InteropServices;
using Boyum.Utilities;
using Common.Interfaces.Model;
using Common.Interfaces.Model.UdfExs;
using Common.Model;
using ServerComponent.Worker.DiApi.Model;
using SAPbobsCOM;

namespace ServerComponent.Worker.DiApi.Control.SapBusinessObjectController
{
    public class ContactPersonController : IDiApiAddController<IContactPersonTransportObject>, IDiApiUpdateController<IContactPersonTransportObject>
    {
        /// <summary>
        /// Shared company connection used to fetch the partner and to read the last error after a
        /// failed save.
        /// </summary>
        private readonly Company _company;

        public ContactPersonController(Company company)
        {
            _company = company;
        }

        public DiApiCallResult Create(IContactPersonTransportObject transportObject)
        {
            // The partner is loaded outside the try block; it and the ContactEmployees
            // collection are released in finally.
            BusinessPartners businessObject = GetBusinessObject();
            businessObject.GetByKey(transportObject.CardCode);

            var employee = businessObject.ContactEmployees;
            try
            {
                // A new line is added unless the partner has just one line with a blank name,
                // which is then reused. For example, a partner whose only line is blank gets the
                // new contact on that line instead of on a second one.
                if (employee.Count > 1 || (employee.Count == 1 && !string.IsNullOrWhiteSpace(employee.Name)))
                {
                    employee.Add();
                }

                // The numbers are the lengths passed to ShortenString for each field: 50 for names
                // and mobile, 10 for title, 90 for position, 20 for phones and fax, and 100 for
                // e-mail. Address is copied without a limit.
                employee.Name = StringHelper.ShortenString(transportObject.ContactName, 50);
                employee.FirstName = StringHelper.ShortenString(transportObject.FirstName, 50);
                employee.MiddleName = StringHelper.ShortenString(transportObject.MiddleName, 50);
                employee.LastName = StringHelper.ShortenString(transportObject.LastName, 50);
                employee.Title = StringHelper.ShortenString(transportObject.Title, 10);
                employee.Position = StringHelper.ShortenString(transportObject.Position, 90);

                employee.Phone1 = StringHelper.ShortenString(transportObject.Phone1, 20);
                employee.Phone2 = StringHelper.ShortenString(transportObject.Phone2, 20);
                employee.MobilePhone = StringHelper.ShortenString(transportObject.Mobile, 50);
                employee.Fax = StringHelper.ShortenString(transportObject.Fax, 20);
                
                // Gender values other than the three listed leave the line's gender unchanged.
                switch (transportObject.Gender)
                {
                    case Gender.Male:
                        employee.Gender = BoGenderTypes.gt_Male;
                        break;
                    case Gender.Female:
                        employee.Gender = BoGenderTypes.gt_Female;
                        break;
                    case Gender.None:
                        employee.Gender = BoGenderTypes.gt_Undefined;
                        break; 
                }

                employee.E_Mail = StringHelper.ShortenString(transportObject.EmailAddress, 100);
                employee.Address = transportObject.Address;

                var udfExs = transportObject.UdfExs;
                if (udfExs != null && udfExs.Count > 0)
                {
                    var field = employee.UserFields.Fields;
                    var udfController = new UdfController();
                    udfController.UpdateUdfs(field, udfExs);
                }

                // A non-zero result becomes a DiConnectionException carrying the last error text
                // and the numeric code as a string.
                var result = businessObject.Update();
                if (result != 0)
                {
                    throw new DiConnectionException(_company.GetLastErrorDescription(), result.ToString());
                }

                // After the save, the partner is reloaded and the old collection is released
                // before the collection is fetched again, so finally releases the new one. The
                // last line is taken to be the contact just written, and its InternalCode is
                // returned.
                businessObject.GetByKey(transportObject.CardCode);
                Marshal.FinalReleaseComObject(employee);
                employee = businessObject.ContactEmployees;
                employee.SetCurrentLine(employee.Count - 1);
                return new DiApiCallResult(employee.InternalCode);
            }
            finally
            {
                Marshal.FinalReleaseComObject(employee);
                Marshal.FinalReleaseComObject(businessObject);
            }
        }

        /// <summary>
        /// Only edits an existing line found by InternalCode and never adds one. An unknown code
        /// throws DiException before anything is saved.
        /// </summary>
        public DiApiCallResult Update(IContactPersonTransportObject transportObject)
        {
            BusinessPartners businessObject = GetBusinessObject();
            businessObject.GetByKey(transportObject.CardCode);

            var employee = businessObject.ContactEmployees;
            try
            {
                var exists = false;
                // The scan breaks on the match, leaving the current line on the contact to edit.
                for (var i = 0; i < employee.Count; i++)
                {
                    employee.SetCurrentLine(i);
                    if (employee.InternalCode == transportObject.ContactCode)
                    {
                        exists = true;
                        break;
                    }
                }

                if (exists)
                {
                    employee.Name = StringHelper.ShortenString(transportObject.ContactName, 50);
                    employee.FirstName = StringHelper.ShortenString(transportObject.FirstName, 50);
                    employee.MiddleName = StringHelper.ShortenString(transportObject.MiddleName, 50);
                    employee.LastName = StringHelper.ShortenString(transportObject.LastName, 50);
                    // Title is cut to 10 characters, as in Create.
                    employee.Title = StringHelper.ShortenString(transportObject.Title, 10);
                    employee.Position = StringHelper.ShortenString(transportObject.Position, 90);

                    employee.E_Mail = StringHelper.ShortenString(transportObject.EmailAddress, 100);
                    employee.Phone1 = StringHelper.ShortenString(transportObject.Phone1, 20);
                    employee.Phone2 = StringHelper.ShortenString(transportObject.Phone2, 20);
                    employee.MobilePhone = StringHelper.ShortenString(transportObject.Mobile, 50);
                    employee.Fax = StringHelper.ShortenString(transportObject.Fax, 20);


                    switch (transportObject.Gender)
                    {
                        case Gender.Male:
                            employee.Gender = BoGenderTypes.gt_Male;
                            break;
                        case Gender.Female:
                            employee.Gender = BoGenderTypes.gt_Female;
                            break;
                        case Gender.None:
                            employee.Gender = BoGenderTypes.gt_Undefined;
                            break;
                    }
                    employee.Address = transportObject.Address;
                    var udfExs = transportObject.UdfExs;
                    if (udfExs != null && udfExs.Count > 0)
                    {
                        var field = employee.UserFields.Fields;
                        var udfController = new UdfController();
                        udfController.UpdateUdfs(field, udfExs);
                    }

                    var result = businessObject.Update();
                    if (result != 0)
                    {
                        throw new DiConnectionException(_company.GetLastErrorDescription(), result.ToString());
                    }
                }
                else
                {
                    throw new DiException("Could not find contact with id: " + transportObject.ContactCode);
                }
            }
            finally
            {
                // Both COM objects are released on every exit, including the DiException for an
                // unknown contact.
                Marshal.FinalReleaseComObject(employee);
                Marshal.FinalReleaseComObject(businessObject);
            }

            return new DiApiCallResult();
        }

        private BusinessPartners GetBusinessObject()
        {
            return (BusinessPartners)_company.GetBusinessObject(BoObjectTypes.oBusinessPartners);
        }
    }
}
