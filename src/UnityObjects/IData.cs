/*
 * Declares a COM interface, identified by its GUID, for a native data object: reading its fields
 * and type, creating, posting and deleting it, and reading error codes and texts. TypeIdentifier
 * makes it type-equivalent to an interface with the same GUID in another assembly.
 */
namespace UnityObjects
{
    using System.Runtime.InteropServices;
    using System.Reflection;

    [ComImport]
    [TypeIdentifier]
    [Guid("44674094-1CE2-4E84-B5CE-4B161FE2E0C4")]
    [DefaultMember("DataFields")]
    public interface IData : ICollectionItem
    {
        
        DataFields DataFields
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        DataObjectType DataObject
        {
            [DispId(5)]
            get;
        }
        
        int ErrorCode
        {
            [DispId(7)]
            get;
        }
        
        [DispId(9)]
        bool Delete(
                    [In()]
                    int Reference = -1);
        
        [DispId(10)]
        void New();
        
        [DispId(11)]
        bool Post();
        
        /// <summary>
        /// ValidateErrors (DispId 13) is declared before CreateCompositeLines (12); the declaration
        /// order, not the DispId, sets the vtable slot, so reordering members calls the wrong
        /// native methods.
        /// </summary>
        ValidateErrors ValidateErrors
        {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(12)]
        void CreateCompositeLines();
        
        string ErrorDesc
        {
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(24)]
        bool ApplyCampaign();
        
        [DispId(34)]
        bool FillAccCodes();
        
        string DBErrorDesc
        {
            [DispId(35)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
