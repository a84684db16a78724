// Stand-in for the host's service assemblies: container, personal files, documents, parameters, messenger, performance meter, administration.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security;
using System.Windows.Forms;
using Symfonia.Common.Defs;
using Unity;

namespace Sage.PL
{
    /// <summary>
    /// While alive, marks its message as one the messenger asks again, with an optional extra
    /// question.
    /// </summary>
    public class MessengerRepeatAskScope : IDisposable
    {
        public static readonly Dictionary<Guid, string> Active = new Dictionary<Guid, string>();

        private readonly Guid messageId;

        public MessengerRepeatAskScope(Guid messageId) : this(messageId, null)
        {
        }

        public MessengerRepeatAskScope(Guid messageId, string personalizedExtraQuestion)
        {
            this.messageId = messageId;
            Active[messageId] = personalizedExtraQuestion;
        }

        void IDisposable.Dispose()
        {
            Active.Remove(messageId);
        }
    }
}

namespace Sage.PL.Tools
{
    /// <summary>
    /// Times an operation from construction to Dispose and logs it in Measurements.
    /// </summary>
    public class PerformanceMeterScope : IDisposable
    {
        public static readonly List<PerformanceMeterScope> Measurements = new List<PerformanceMeterScope>();

        private readonly Stopwatch stopwatch = Stopwatch.StartNew();

        public PerformanceMeterScope(string operation, string additionalInfo)
        {
            Operation = operation;
            AdditionalInfo = additionalInfo;
        }

        public string Operation { get; }
        public string AdditionalInfo { get; }
        public TimeSpan? Elapsed { get; private set; }

        void IDisposable.Dispose()
        {
            stopwatch.Stop();
            Elapsed = stopwatch.Elapsed;
            Measurements.Add(this);
        }
    }

    public static class ParametersService
    {
        public static readonly Dictionary<Enum, bool> BoolParameters = new Dictionary<Enum, bool>();

        public static bool GetBoolParameterValue(Enum parameter)
        {
            bool value;
            return BoolParameters.TryGetValue(parameter, out value) && value;
        }
    }
}

namespace Sage.PL.DocumentsSystem
{
    public enum ParametersFuncionality { EDF_Allow_Sending_NotSigned }
}

namespace Sage.PL.DocumentsSystem.Services
{
    public static class DocumentsSystemManager
    {
        public static readonly HashSet<Guid> AuthorizedTypes = new HashSet<Guid>();

        public static IResult TestDocumentTypeAuthorization(Guid typeId)
        {
            if (AuthorizedTypes.Contains(typeId))
            {
                return new CResult("TestDocumentTypeAuthorization");
            }
            return CResult.Failed("TestDocumentTypeAuthorization", "Document type not authorised");
        }
    }
}

namespace Sage.PL.Documents
{
    public interface IDocument
    {
        IIdentifier TypeId { get; }
    }
}

namespace Sage.PL.Documents.Services
{
    public static class FDocuments
    {
        public static readonly Dictionary<Guid, IDocument> Store = new Dictionary<Guid, IDocument>();

        public static IResult GetDocument(IIdentifier id, ref IDocument document)
        {
            if (Store.TryGetValue(id.GuidId, out document))
            {
                return new CResult("GetDocument");
            }
            return CResult.Failed("GetDocument", "No document " + id.GuidId);
        }
    }
}

namespace Sage.PL.CommonDocuments.Client
{
    public static class ClientFacade
    {
        public static bool IsInitialized { get; set; }
        public static bool IsAutomationBusy { get; set; }
        public static bool IsInPresumedAgreementMode { get; set; }
        public static readonly List<Guid> ShownLinks = new List<Guid>();

        public static IResult ShowDocumentLink(Guid documentId)
        {
            ShownLinks.Add(documentId);
            return new CResult("ShowDocumentLink");
        }
    }
}

namespace Sage.PL.Administration.Interfaces
{
    public interface IDBAdmin
    {
        string GetLogin();
        SecureString GetPassword();
    }
}

namespace Sage.PL.Payroll.Application
{
    /// <summary>
    /// The host's service locator over its Unity container.
    /// </summary>
    public static class DIContainer
    {
        public static IUnityContainer Container { get; set; } = new UnityContainer();

        public static object Resolve(Type type)
        {
            return Container.Resolve(type);
        }
    }
}

namespace Sage.PL.Payroll.PersonalFiles.Interfaces
{
    public interface IConnectionManager
    {
        bool IsConnectionActive(bool bAdmin);
        int GetAPIVersion();
        int MinApiVersionForSynchronization { get; }
        int MaxApiVersionForSynchronization { get; }
    }

    public interface IServiceConnectionData
    {
        bool IsLocalService { get; }
        string LocalDBConnectionString { get; }
    }

    public interface IPersonalFilesSettings
    {
        IServiceConnectionData GetAdminConnectionData();
        bool MigrateConnectionSettings();
    }

    public interface IUserSettingSynchronization
    {
        object GetCurrentUserMapingData();
        Guid GetCurrentUserIdPersonalFiles();
    }

    public interface IUserPermissionPersonalFiles
    {
        bool CheckIPersonalFilesHasAdminPermission(Guid userId);
        bool CheckIPersonalFilesHasPermissionReadWriteFiles(Guid userId);
    }
}

namespace Sage.PL.Payroll.PersonalFiles.ApplicationLayer
{
    using Sage.PL.Payroll.Interfaces.Business;
    using Sage.PL.Payroll.PersonalFiles.Interfaces;
    using Sage.PL.Payroll.PersonalFilesDocuments.UI;

    /// <summary>
    /// The personal-files service's connections: the user's and the administrator's, and the API
    /// version the service speaks.
    /// </summary>
    public class ConnectionManager : IConnectionManager
    {
        public bool UserConnectionActive { get; set; }
        public bool AdminConnectionActive { get; set; }
        public int APIVersion { get; set; }
        public int MinApiVersionForSynchronization { get; set; }
        public int MaxApiVersionForSynchronization { get; set; }

        public bool IsConnectionActive(bool bAdmin)
        {
            return bAdmin ? AdminConnectionActive : UserConnectionActive;
        }

        public int GetAPIVersion()
        {
            return APIVersion;
        }
    }

    public class ServiceConnectionData : IServiceConnectionData
    {
        public bool IsLocalService { get; set; }
        public string LocalDBConnectionString { get; set; }
    }

    /// <summary>
    /// Holds the administrator's connection; settings saved in the old form wait in
    /// LegacyConnection until migrated.
    /// </summary>
    public class PersonalFilesSettings : IPersonalFilesSettings
    {
        public ServiceConnectionData AdminConnection { get; set; }
        public ServiceConnectionData LegacyConnection { get; set; }

        public IServiceConnectionData GetAdminConnectionData()
        {
            return AdminConnection;
        }

        public bool MigrateConnectionSettings()
        {
            if (LegacyConnection == null)
            {
                return false;
            }
            AdminConnection = LegacyConnection;
            LegacyConnection = null;
            return true;
        }
    }

    /// <summary>
    /// The current program user's mapping to a personal-files user, if any.
    /// </summary>
    public class UserSettingSynchronization : IUserSettingSynchronization
    {
        public Guid? CurrentUserIdPersonalFiles { get; set; }

        public object GetCurrentUserMapingData()
        {
            return CurrentUserIdPersonalFiles;
        }

        public Guid GetCurrentUserIdPersonalFiles()
        {
            return CurrentUserIdPersonalFiles ?? Guid.Empty;
        }
    }

    public class UserPermissionPersonalFiles : IUserPermissionPersonalFiles
    {
        public HashSet<Guid> Admins { get; } = new HashSet<Guid>();
        public HashSet<Guid> ReadWriteFiles { get; } = new HashSet<Guid>();

        public bool CheckIPersonalFilesHasAdminPermission(Guid userId)
        {
            return Admins.Contains(userId);
        }

        public bool CheckIPersonalFilesHasPermissionReadWriteFiles(Guid userId)
        {
            return ReadWriteFiles.Contains(userId);
        }
    }

    public class DocumentFilters : IDocumentFilters
    {
        public DocumentFilters(IEmplData employee)
        {
            Employee = employee;
        }

        public IEmplData Employee { get; }
    }
}

namespace Sage.PL.Payroll.PersonalFiles.ViewLayer.Controls
{
    public delegate void ActionChangeInEvent(int eventId);
}

namespace Sage.PL.Payroll.PersonalFilesDocuments.UI
{
    public interface IDocumentFilters
    {
    }

    /// <summary>
    /// The employee's documents list: keeps the filters it shows and the keys it was sent.
    /// </summary>
    public class DocumentsList
    {
        public IDocumentFilters Filters { get; private set; }
        public bool Closed { get; private set; }
        public List<Keys> Keys { get; } = new List<Keys>();

        public void UpdateFilters(IDocumentFilters filters, bool refresh)
        {
            Filters = filters;
        }

        public void OnCloseWindow()
        {
            Closed = true;
        }

        public void ManageKeyDown(Keys key, bool ctrl, bool alt)
        {
            Keys.Add(key | (ctrl ? System.Windows.Forms.Keys.Control : 0) | (alt ? System.Windows.Forms.Keys.Alt : 0));
        }

        public void ManageTab()
        {
            Keys.Add(System.Windows.Forms.Keys.Tab);
        }
    }
}

namespace Sage.PL.Common.Controls.Views
{
    /// <summary>
    /// The WPF host control that holds a module's view as its content.
    /// </summary>
    public class CppStylesContainer : System.Windows.Controls.ContentControl
    {
    }
}
