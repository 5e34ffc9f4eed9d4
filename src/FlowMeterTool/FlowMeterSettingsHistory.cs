/*
 * Keeps snapshots of a device's register values in a history database and serves them back newest
 * first, filtered by device type. The static ConnectionString must be set before an instance is
 * created, because the constructor opens HistoryEntities with it and loads the cached list at
 * once. StoreNewItem only writes to the database, so RefreshItemsFromDB must be called again
 * before a new snapshot appears in the cached list that GetItemsByType filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORVIMEX.FlowMeter.Entities;
using Dorvimex.FlowMeter.Electronic;

namespace FlowMeterTool
{
    class FlowMeterSettingsHistory
    {
        /// <summary>
        /// Cached copy of the database items, sorted by date descending and replaced as a whole on
        /// each refresh.
        /// </summary>
        List<HistoryItem> items;
        HistoryEntities db;

        private static string connectionString;
        public static string ConnectionString
        {
            get { return FlowMeterSettingsHistory.connectionString; }
            set { FlowMeterSettingsHistory.connectionString = value; }
        }

        public FlowMeterSettingsHistory()
        {
            items = new List<HistoryItem>();
            db = new HistoryEntities(ConnectionString);
            RefreshItemsFromDB();

        }



        internal void StoreNewItem(FmToolApp fmToolApp, DateTime readDate)
        {
            HistoryItem i = new HistoryItem();
            i.ID = Guid.NewGuid();
            i.ElectronicsSN = fmToolApp.ElectronicsSN;
            i.Date = readDate;
            i.Type = (int)fmToolApp.Device.DeviceType;
            db.AddToHistoryItems(i);
            foreach (var v in fmToolApp.Device.RegisterValues)
            {
                HistoryRegister r = db.CreateObject<HistoryRegister>();
                r.ID=Guid.NewGuid();
                r.Address = v.Address;
                // Values are cut to their first 128 characters, e.g. a 200-character value is
                // stored as 128 characters.
                r.Value=v.Value.Substring(0,Math.Min(128,v.Value.Length));
                r.HistoryItem = i;
                db.AddToHistoryRegisters(r);
            }
            // A single save stores the item together with all of its registers.
            db.SaveChanges();
        }

        internal void RefreshItemsFromDB()
        {
            if (db.HistoryItems!=null)
            {
                items.Clear();
                items.AddRange(db.HistoryItems.OrderByDescending(i => i.Date));
            }
        }

        internal List<HistoryItem> GetItemsByType(int deviceTypeId,FmToolApp app)
        {
            List<HistoryItem> res = new List<HistoryItem>();
            foreach(HistoryItem item in items)
            {
                // A matching type is always taken. For an M5000v2-family app, items of either
                // M5000v2 variant are also taken, e.g. asking for the RS485 type also returns MBUS
                // snapshots.
                if (item.Type==deviceTypeId)
                    res.Add(item);
                else
                    if (app.IsM5000v2Family)
                    {
                        if ((item.Type==(int)ElectronicsType.M5000v2MBUS || item.Type==(int)ElectronicsType.M5000v2RS485))
                            res.Add(item);
                    }

            }

            return res;
        }
    }
}
