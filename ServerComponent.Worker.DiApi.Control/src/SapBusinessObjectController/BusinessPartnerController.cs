/*
 * Writes business partners through the DI API from a transport object. Create builds a new partner
 * with its contacts and addresses and returns the new object key. Update loads an existing partner
 * by CardCode, reconciles its address and contact lines against the transport lists, appends
 * attachments and saves it. Both paths fetch a fresh BusinessPartners object from the shared
 * Company and fill the common header fields through SetHeader. They throw with the company's last
 * error text when the save returns non-zero, and in finally they release the COM object and force
 * a garbage collection, whether the call succeeded or threw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Common.Interfaces.Model;
using Common.Interfaces.Model.UdfExs;
using Common.Model;
using Common.Model.UdfExs;
using SAPbobsCOM;

namespace ServerComponent.Worker.DiApi.Control.SapBusinessObjectController
{
    public class BusinessPartnerController : IDiApiAddController<BusinessPartnerTransportObject>,
        IDiApiUpdateController<BusinessPartnerTransportObject>
    {
        /// <summary>
        /// Company connection shared by every call. It supplies the business objects, the last
        /// error text after a failed save and the key of the most recently added object.
        /// </summary>
        private readonly Company _company;

        public BusinessPartnerController(Company company)
        {
            _company = company;
        }

        public DiApiCallResult Create(BusinessPartnerTransportObject transportObject)
        {
            BusinessPartners businessObject = null;
            try
            {
                businessObject = GetBusinessObject();

                var cardCodeToSet = transportObject.CardCode;
                // A blank CardCode leaves the field unset on the new partner rather than writing
                // an empty code.
                if (!string.IsNullOrWhiteSpace(cardCodeToSet))
                {
                    businessObject.CardCode = cardCodeToSet;
                }

                // The series is set only for a non-null, non-manual series with a non-zero number;
                // otherwise the object keeps its default series.
                if (transportObject.NumberingSeries != null && transportObject.NumberingSeries.SeriesNumber != 0 &&
                    !transportObject.NumberingSeries.IsManual)
                {
                    businessObject.Series = transportObject.NumberingSeries.SeriesNumber;
                }
                SetHeader(transportObject, businessObject);

                var contacts = transportObject.Contacts;
                var employee = businessObject.ContactEmployees;
                // Each contact calls Add and then positions on line i, so contact i is written to
                // line i. Name, e-mail, title and position are written only when present, while
                // phone, fax and mobile are copied as given, even when empty or null.
                for (var i = 0; i < contacts.Count; i++)
                {
                    var contact = contacts[i];
                    employee.Add();
                    employee.SetCurrentLine(i);
                    var contactName = contact.ContactName;
                    if (!string.IsNullOrWhiteSpace(contactName))
                    {
                        employee.Name = contactName;
                    }
                    var emailAddress = contact.EmailAddress;
                    if (!string.IsNullOrWhiteSpace(emailAddress))
                    {
                        employee.E_Mail = emailAddress;
                    }
                    if (!string.IsNullOrEmpty(contact.Title))
                    {
                        employee.Title = contact.Title;
                    }
                    if (!string.IsNullOrEmpty(contact.Position))
                    {
                        employee.Position = contact.Position;
                    }
                    // Gender values other than the three listed leave the line's gender as it is.
                    switch (contact.Gender)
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

                    employee.Phone1 = contact.Phone1;
                    employee.Phone2 = contact.Phone2;
                    employee.Fax = contact.Fax;
                    employee.MobilePhone = contact.Mobile;
                }
                // Stays true until the first named address is written: that address fills the line
                // the collection already sits on, and each later one calls Add first. For
                // addresses named A, blank, B: A goes on the current line, the blank one is
                // skipped and B gets a new line.
                var setBpAddressHeader = true;
                var bpAddresses = businessObject.Addresses;
                if (transportObject.Address.Count > 0)
                {                    
                    foreach (var address in transportObject.Address)
                    {
                        if (!string.IsNullOrWhiteSpace(address.Name))
                        {
                            if (!setBpAddressHeader)
                            {
                                bpAddresses.Add();
                            }

                            setBpAddressHeader = false;

                            bpAddresses.AddressName = address.Name;
                            bpAddresses.Street = address.Street;
                            bpAddresses.ZipCode = address.ZipCode;
                            bpAddresses.City = address.City;
                            bpAddresses.Country = address.Country;
                            bpAddresses.State = address.State;
                            // Combined types map by their first word: BillingAndShipping becomes a
                            // bill-to line and ShippingAndBilling a ship-to line. Any other type
                            // leaves AddressType unchanged.
                            switch (address.Type)
                            {
                                case AddressType.Billing:
                                case AddressType.BillingAndShipping:
                                    bpAddresses.AddressType = BoAddressType.bo_BillTo;
                                    break;
                                case AddressType.Shipping:
                                case AddressType.ShippingAndBilling:
                                    bpAddresses.AddressType = BoAddressType.bo_ShipTo;
                                    break;
                            }
                        }
                    }
                }
                
                // Add returns 0 on success. Any other code becomes an exception carrying the
                // company's last error description, and the finally block still runs.
                if (businessObject.Add() != 0)
                {
                    throw new Exception(_company.GetLastErrorDescription());
                }

                return new DiApiCallResult(_company.GetNewObjectKey());
            }
            finally
            {
                if (businessObject != null)
                {
                    Marshal.FinalReleaseComObject(businessObject);
                }
                GC.Collect();
            }
        }

        /// <summary>
        /// Order of work: header, then address lines (delete, update, add), then contact lines
        /// (delete, update, add), then the default contact, then attachments, and only then the
        /// partner save.
        /// </summary>
        public DiApiCallResult Update(BusinessPartnerTransportObject transportObject)
        {
            BusinessPartners businessObject = null;
            try
            {
                businessObject = GetBusinessObject();
                // An unknown CardCode stops here, before any change is applied.
                if (!businessObject.GetByKey(transportObject.CardCode))
                {
                    throw new Exception("Could not find business partner with card code: " + transportObject.CardCode);
                }
                SetHeader(transportObject, businessObject);

                var bpAddresses = businessObject.Addresses;

                //delete existing addresses that was not updated in CRM
                for (int i = bpAddresses.Count - 1; i >= 0; i--)
                {
                    bpAddresses.SetCurrentLine(i);
                    if (transportObject.Address.All(x => x.OriginalName != bpAddresses.AddressName))
                    {
                        bpAddresses.Delete();
                    }
                }

                //update or add new addresses
                foreach (var address in transportObject.Address)
                {
                    // Only addresses with both a Name and an OriginalName take part, so a new
                    // address must also carry an OriginalName; others are ignored.
                    if (!string.IsNullOrWhiteSpace(address.Name) && !string.IsNullOrWhiteSpace(address.OriginalName))
                    {
                        var addressExist = false;

                        BoAddressType type = BoAddressType.bo_BillTo;

                        // A line matches on OriginalName and on the bill-to or ship-to type
                        // derived from address.Type; the same name under the other type does not
                        // count. Because type is set inside this scan, it stays bo_BillTo when
                        // there are no address lines. A Type outside the four listed throws, but
                        // only when at least one line is scanned.
                        for (int i = 0; i < bpAddresses.Count; i++)
                        {
                            bpAddresses.SetCurrentLine(i);
                            switch (address.Type)
                            {
                                case AddressType.Billing:
                                case AddressType.BillingAndShipping:
                                    type = BoAddressType.bo_BillTo;
                                    if (address.OriginalName == bpAddresses.AddressName && bpAddresses.AddressType == BoAddressType.bo_BillTo)
                                    {
                                        addressExist = true;
                                    }
                                    break;
                                case AddressType.Shipping:
                                case AddressType.ShippingAndBilling:
                                    type = BoAddressType.bo_ShipTo;
                                    if (address.OriginalName == bpAddresses.AddressName && bpAddresses.AddressType == BoAddressType.bo_ShipTo)
                                    {
                                        addressExist = true;
                                    }
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }

                            // On a match the line is rewritten in place and the scan stops, so the
                            // current line stays on it. Its AddressType is not changed, and its
                            // name changes only when Name differs from OriginalName.
                            if (addressExist)
                            {
                                bpAddresses.Street = address.Street;
                                if (address.Name != address.OriginalName)
                                {
                                    bpAddresses.AddressName = address.Name;
                                }
                                bpAddresses.ZipCode = address.ZipCode;
                                bpAddresses.City = address.City;
                                bpAddresses.Country = address.Country;
                                bpAddresses.State = address.State;
                                break;
                            }
                        }

                        if (!addressExist)
                        {
                            // A new line is added unless the collection holds a single line with
                            // an empty name, which is reused instead. For example, one line named
                            // Main leads to Add, while one nameless line is overwritten. With no
                            // lines, no Add is made and the fields go to the current line.
                            if (bpAddresses.Count > 1 || (bpAddresses.Count == 1 && bpAddresses.AddressName != ""))
                            {
                                bpAddresses.Add();                                
                            }

                            bpAddresses.AddressName = address.Name;
                            bpAddresses.Street = address.Street;
                            bpAddresses.ZipCode = address.ZipCode;
                            bpAddresses.City = address.City;
                            bpAddresses.Country = address.Country;
                            bpAddresses.State = address.State;
                            bpAddresses.AddressType = type;
                        }
                    }
                }

                var contacts = transportObject.Contacts;
                var employee = businessObject.ContactEmployees;

                //delete all contact people that are not in the contact list
                var deleteEmployeeLines = new Stack<int>();
                for (var i = 0; i < employee.Count; i++)
                {
                    employee.SetCurrentLine(i);
                    if (contacts.All(x => x.ContactCode != employee.InternalCode))
                    {
                        deleteEmployeeLines.Push(i);
                    }
                }
                foreach (var i in deleteEmployeeLines)
                {
                    employee.SetCurrentLine(i);
                    employee.Delete();
                }

                // Only contacts flagged IsChanged are written; unchanged ones survive the deletion
                // above but are left as stored.
                foreach (var contact in contacts.Where(x => x.IsChanged))
                {
                    var employeeExist = false;
                    //check if employee exist and get current index
                    for (var i = 0; i < employee.Count; i++)
                    {
                        employee.SetCurrentLine(i);
                        if (employee.InternalCode == contact.ContactCode)
                        {
                            employeeExist = true;
                            break;
                        }
                    }

                    if (!employeeExist)
                    {
                        if (employee.Count > 1 || (employee.Count == 1 && !string.IsNullOrWhiteSpace(employee.Name)))
                        {
                            employee.Add();
                        }                                                
                    } 

                    // Fields are written only for a contact with a non-blank name, and here every
                    // value is copied as given, including empty ones. Create, by contrast, skips a
                    // blank name, e-mail, title or position.
                    if (!string.IsNullOrWhiteSpace(contact.ContactName))
                    {
                        employee.Name = contact.ContactName;
                        employee.Title = contact.Title;
                        employee.Position = contact.Position;
                        employee.E_Mail = contact.EmailAddress;
                        employee.Phone1 = contact.Phone1;
                        employee.Phone2 = contact.Phone2;
                        employee.Fax = contact.Fax;
                        employee.MobilePhone = contact.Mobile;
                        switch (contact.Gender)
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
                    }                   
                }

                // ContactPerson takes the name on the line whose InternalCode equals the transport
                // ContactCode; when none matches, it is left as loaded.
                for (var i = 0; i < employee.Count; i++)
                {
                    employee.SetCurrentLine(i);
                    if (employee.InternalCode == transportObject.ContactCode)
                    {
                        businessObject.ContactPerson = employee.Name;                        
                        break;
                    }
                }

                // Attachments are added only when an attachments folder is configured. Each item
                // is appended to the partner's existing attachment entry; when that entry cannot be
                // loaded, a new one is added, filling its first empty line, and linked to the partner.
                if (!string.IsNullOrWhiteSpace(_company.GetCompanyService().GetPathAdmin().AttachmentsFolderPath) && transportObject.Attachments != null)
                {
                    foreach (IAttachmentModel item in transportObject.Attachments)
                    {
                        // A fresh Attachments2 object is fetched for each item and loaded by the
                        // partner's current AttachmentEntry. An existing entry gets one more line,
                        // while a missing one is filled on its current line.
                        Attachments2 attachmentManager = (Attachments2)_company.GetBusinessObject(BoObjectTypes.oAttachments2);
                        var entryExists = attachmentManager.GetByKey(businessObject.AttachmentEntry);
                        if (entryExists)
                        {
                            attachmentManager.Lines.Add();
                        }
                        attachmentManager.Lines.FileName = item.Filename;
                        // SourcePath is the company attachment path with its last character
                        // removed; an empty path would make Remove throw
                        // ArgumentOutOfRangeException.
                        attachmentManager.Lines.SourcePath = _company.AttachMentPath.Remove(_company.AttachMentPath.Length - 1);
                        attachmentManager.Lines.FileExtension = item.FileExtension;
                        attachmentManager.Lines.Override = BoYesNoEnum.tYES;

                        // The attachment is saved separately before the partner itself, so it
                        // stays saved even if the partner update below fails. Its COM object is
                        // released before the result is checked.
                        var retCode = entryExists ? attachmentManager.Update() : attachmentManager.Add();
                        Marshal.FinalReleaseComObject(attachmentManager);
                        if (retCode != 0)
                        {
                            throw new Exception(_company.GetLastErrorDescription());
                        }

                        // The new entry's key is stored on the partner, so the next item in the
                        // loop finds the entry and appends to it. With two items and no entry,
                        // item one is added and sets AttachmentEntry; item two loads that entry,
                        // adds a line and updates it.
                        if (!entryExists)
                        {
                            businessObject.AttachmentEntry = int.Parse(_company.GetNewObjectKey());
                        }
                    }
                }

                // The new AttachmentEntry and every change above reach the partner only through
                // this Update.
                if (businessObject.Update() != 0)
                {
                    throw new Exception(_company.GetLastErrorDescription());
                }
            }
            finally
            {
                if (businessObject != null)
                {
                    Marshal.FinalReleaseComObject(businessObject);
                }
                GC.Collect();
            }
            // The keyless result is returned only after the finally block, when nothing threw.
            return new DiApiCallResult();
        }

        /// <summary>
        /// Each call yields a new COM object, which Create and Update release in their finally
        /// blocks.
        /// </summary>
        private BusinessPartners GetBusinessObject()
        {
            return (BusinessPartners)_company.GetBusinessObject(BoObjectTypes.oBusinessPartners);
        }

        /// <summary>
        /// Copies the header fields shared by Create and Update. Text fields are copied as given,
        /// even null or empty. SalespersonCode and Group are skipped when 0, so 0 keeps the stored
        /// or default value. Each Properties entry sets the flag at its key to yes or no. A BpType
        /// outside Supplier, Lead and Customer leaves CardType unchanged. User-defined fields go to
        /// UdfController only when the list is non-empty.
        /// </summary>
        private void SetHeader(BusinessPartnerTransportObject transportObject,
            BusinessPartners businessObject)
        {
            businessObject.CardName = transportObject.CardName;
            businessObject.Website = transportObject.Website;
            businessObject.EmailAddress = transportObject.Email;
            businessObject.Currency = transportObject.Currency;
            businessObject.FederalTaxID = transportObject.FederalTaxId;
            if (transportObject.SalespersonCode != 0)
            {
                businessObject.SalesPersonCode = transportObject.SalespersonCode;
            }
            businessObject.Phone1 = transportObject.Phone1;
            businessObject.Phone2 = transportObject.Phone2;
            businessObject.Fax = transportObject.Fax;
            businessObject.Cellular = transportObject.Mobile;
            businessObject.FreeText = transportObject.Remarks;
            if (transportObject.Group != 0)
            {
                businessObject.GroupCode = transportObject.Group;
            }

            foreach (var property in transportObject.Properties)
            {
                businessObject.Properties[property.Key] = property.Value ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;
            }

            switch (transportObject.BpType)
            {
                case BusinessPartnerType.Supplier:
                    businessObject.CardType = BoCardTypes.cSupplier;
                    break;
                case BusinessPartnerType.Lead:
                    businessObject.CardType = BoCardTypes.cLid;
                    break;
                case BusinessPartnerType.Customer:
                    businessObject.CardType = BoCardTypes.cCustomer;
                    break;
            }

            var udfExs = transportObject.UdfExs;
            if (udfExs != null && udfExs.Count > 0)
            {
                var field = businessObject.UserFields.Fields;
                var udfController = new UdfController();
                udfController.UpdateUdfs(field, udfExs);
            }
        }
    }
}
