// Stand-in for the Logo ERP host's UnityObjects COM library. The ERP host program is not on this
// machine: the types carry the members selveLin calls (src/UnityObjects/IData.cs is the program's
// own copy of the data interface), and Login fails as it does where the host is not installed, so
// the program's Logo paths take their error branch.
using System;
using System.Collections.Generic;

namespace UnityObjects
{
    public enum DataObjectType { doSalesInvoice, doPurchInvoice }

    public interface ICollectionItem { }

    public class UnityApplication
    {
        private string lastError = "";

        public bool Login(string kullaniciAdi, string sifre, int firmaNo, int donemNo)
        {
            lastError = "Logo objects are not installed on this machine.";
            return false;
        }

        public int GetLastError() { return lastError.Length == 0 ? 0 : -1; }

        public string GetLastErrorString() { return lastError; }

        public Data NewDataObject(DataObjectType tip) { return new Data(tip); }

        public void GetCurrID(string dovizKodu, out short dovizIndex) { dovizIndex = 0; }

        public void PackDate(int gun, int ay, int yil, ref object paketTarih) { paketTarih = (yil * 65536) + (ay * 256) + gun; }

        public bool DispatchBilling(int tip, string irsaliyeNo, int tarih, string p4, string p5, string p6, string p7, string p8, string p9, string p10,
            bool p11, ref int faturaRef, bool p13, string irsaliyeBilgileri, bool p15, string p16)
        {
            lastError = "Logo objects are not installed on this machine.";
            return false;
        }
    }

    public class Data : ICollectionItem
    {
        public Data(DataObjectType tip) { DataObject = tip; DataFields = new DataFields(); ValidateErrors = new ValidateErrors(); }

        public DataFields DataFields { get; }
        public DataObjectType DataObject { get; }
        public int ErrorCode { get; private set; }
        public string ErrorDesc { get; private set; } = "";
        public string DBErrorDesc { get; private set; } = "";
        public ValidateErrors ValidateErrors { get; }

        public void New() { }

        /// <summary>
        /// Post never saves in this stub: it sets ErrorCode to -1 and the not-installed message and
        /// returns false, so callers always take their failure branch. The host's Post writes the
        /// record.
        /// </summary>
        public bool Post()
        {
            ErrorCode = -1;
            ErrorDesc = "Logo objects are not installed on this machine.";
            return false;
        }

        public bool Delete(int reference = -1) { return false; }

        public void CreateCompositeLines() { }

        public bool ApplyCampaign() { return false; }

        public bool FillAccCodes() { return false; }
    }

    public class DataFields
    {
        private readonly Dictionary<string, DataField> fields = new Dictionary<string, DataField>(StringComparer.OrdinalIgnoreCase);

        public DataField FieldByName(string ad)
        {
            if (!fields.TryGetValue(ad, out DataField field)) fields[ad] = field = new DataField();
            return field;
        }
    }

    public class DataField
    {
        public object Value { get; set; }
        public Lines Lines { get; } = new Lines();
    }

    public class Lines
    {
        private readonly List<DataFields> lines = new List<DataFields>();

        public int Count { get { return lines.Count; } }

        public DataFields this[int index] { get { return lines[index]; } }

        public bool AppendLine() { lines.Add(new DataFields()); return true; }
    }

    public class ValidateErrors
    {
        private readonly List<ValidateError> errors = new List<ValidateError>();

        public int Count { get { return errors.Count; } }

        public ValidateError this[int index] { get { return errors[index]; } }
    }

    public class ValidateError
    {
        public string Error { get; set; }
        public int ID { get; set; }
    }
}
