/*
 * Checks data access rights for templates and builds template objects from native employee
 * records. HasAccess asks the native rights manager obtained from Module1, while CopyValue
 * resolves a TemplateModel from the Unity container, injects an item name model into it and fills
 * it from the record's fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Unity;
using Unity.Resolution;


using Sage.PL.Payroll.Interfaces.Business;

namespace AMEXT_TEMPLMGR
{
    public unsafe class TemplateMgrUnsafe : ITemplateMgrUnsafe
    {
        internal IUnityContainer container;

        public TemplateMgrUnsafe(IUnityContainer container)
        {
            this.container = container;
        }

        #region IDisposable Members

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseManaged();
                return;
            }
            this.ReleaseUnmanaged();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// A missing rights manager denies access rather than failing; otherwise m_spr is called
        /// with the fixed first argument 107, the template id and 0, and any nonzero answer grants
        /// access.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasAccess(int idTemplate)
        {
            CPrawaDanychMgr* prawaDoDanychMgr = Module1.GetPrawaDoDanychMgr();
            bool result;
            if (prawaDoDanychMgr != null)
            {
                result = prawaDoDanychMgr->m_spr(107, idTemplate, 0) != 0;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// empl must point to a valid record whose TmplName is null-terminated, because the string
        /// copy reads up to the first null. Param08 becomes the injected model's Code, and the cast
        /// throws if the container returns something that is not an ITemplate.
        /// </summary>
        private ITemplate CopyValue(CAmEmployee* empl)
        {
            ITemplate result = null;
            ItemNameModel itemNameModel = new ItemNameModel();
            ResolverOverride[] array = new ResolverOverride[1];
            itemNameModel.Code = (int)empl->Param08;
            array[0] = new ParameterOverride("itemNameModel", itemNameModel);
            result = (ITemplate)this.container.Resolve(typeof(TemplateModel), "", array);

            result.Flags = (int)empl->EnFlags;
            result.Name = new String(empl->TmplName);
            result.Id = empl->IdTmplXx;
            result.Order = (int)empl->TmplOrder;
            return result;
        }
    }
}
