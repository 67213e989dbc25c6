/*
 * Tells the sync framework which registers to run and builds the handler for each one.
 * GetSupportedSyncHandlerTypes reads the enabled register names from the XML in ConnectionInfo and
 * turns them into integer type codes. GetSyncRegisterHandler turns such a code back into a handler
 * bound to this manager. The two must agree: every code the mapping can return needs a case in the
 * switch, or requesting that register's handler throws.
 */
using Fennotor.Common.Utils;
using Fennotor.Interop.UniV3.UserConnections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Fennotor.Sync.Custom
{
    public class CustomSyncManager : SyncManager
    {
        public CustomSyncManager() : base()
        {

        }

        public CustomSyncManager(ISyncSettingProvider syncSettingProvider, IUniClientConnection connection, string connectionInfo)
            : base(connection, connectionInfo)
        {
            base.SettingProvider = syncSettingProvider;
            base.Connection = connection;
            base.ConnectionInfo = connectionInfo;
        }

        public override int[] GetSupportedSyncHandlerTypes()
        {
            // Keys use the dictionary's default case-sensitive ordinal comparer, so
            // Name="employee" is not found. The literal codes 3, 4, 7 and 10 must be kept equal to
            // the matching cases in GetSyncRegisterHandler.
            var mapping = new Dictionary<string, int>()
            {
                { "Employee", 3 },
                { "Customer", (int)RegisterTypes.Customers },
                { "Article", 4 },
                { "Seller", (int)RegisterTypes.Sellers },
                { "SalaryType", 10 },
                { "Order", 7 },
				{ "OrderContract", (int)RegisterTypes.OrderContract },
                { "Dim1", (int)RegisterTypes.Dim1 },
                { "Dim2", (int)RegisterTypes.Dim2 },
                { "Dim3", (int)RegisterTypes.Dim3 },
                { "Dim4", (int)RegisterTypes.Dim4 },
                { "Dim5", (int)RegisterTypes.Dim5 },
                { "Dim6", (int)RegisterTypes.Dim6 },
                { "Dim7", (int)RegisterTypes.Dim7 },
                { "Dim8", (int)RegisterTypes.Dim8 },
                { "Dim9", (int)RegisterTypes.Dim9 },
                { "Dim10", (int)RegisterTypes.Dim10 },
            };

            // For example, Seller enabled, Order disabled and Foo enabled give [17]: Foo is
            // dropped as unknown and Order as disabled. A register listed twice yields its code
            // twice.
            var syncSettings = SerializeUtils.FromXmlString<CustomSyncSettings>(this.ConnectionInfo);
            var registers = syncSettings.Registers
                .Where(x => x.Enabled && mapping.ContainsKey(x.Name))
                .Select(x => mapping[x.Name])
                .ToArray();

            return registers;
        }

        /// <summary>
        /// Dim1 to Dim10 share one handler class, which is passed the dimension number; a code with
        /// no case throws SyncHandlerTypeNotSupportedException.
        /// </summary>
        public override ISyncHandler GetSyncRegisterHandler(int type)
        {
            switch (type)
            {
                case 3:
                    return new CustomEmployeeSyncHandler(this);
                case (int)RegisterTypes.Customers:
                    return new CustomCustomerSyncHandler(this);
                case 4:
                    return new CustomArticleSyncHandler(this);
                case (int)RegisterTypes.Sellers:
                    return new CustomSellerSyncHandler(this);
                case 10:
                    return new CustomSalaryTypeSyncHandler(this);
                case 7:
                    return new CustomOrderSyncHandler(this);
				case (int)RegisterTypes.OrderContract:
					return new CustomOrderContractSyncHandler(this);
				case (int)RegisterTypes.Dim1:
                    return new CustomDimensionSyncHandler(this, 1);
                case (int)RegisterTypes.Dim2:
                    return new CustomDimensionSyncHandler(this, 2);
                case (int)RegisterTypes.Dim3:
                    return new CustomDimensionSyncHandler(this, 3);
                case (int)RegisterTypes.Dim4:
                    return new CustomDimensionSyncHandler(this, 4);
                case (int)RegisterTypes.Dim5:
                    return new CustomDimensionSyncHandler(this, 5);
                case (int)RegisterTypes.Dim6:
                    return new CustomDimensionSyncHandler(this, 6);
                case (int)RegisterTypes.Dim7:
                    return new CustomDimensionSyncHandler(this, 7);
                case (int)RegisterTypes.Dim8:
                    return new CustomDimensionSyncHandler(this, 8);
                case (int)RegisterTypes.Dim9:
                    return new CustomDimensionSyncHandler(this, 9);
                case (int)RegisterTypes.Dim10:
                    return new CustomDimensionSyncHandler(this, 10);

            }
            throw new SyncHandlerTypeNotSupportedException();
        }

        /// <summary>
        /// Returns true without checking settings or connection.
        /// </summary>
        protected override bool SyncStarting()
        {
            return true;
        }

    }
}
