// Part of the stand-in for the real web server (see Program.cs): its data, as data/store.json
// holds it, and what the programs send while it runs, kept in memory. Callers lock the Store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using CostAssistant.ServiceReference;

namespace WebService
{
    public class Store
    {
        /// <summary>
        /// A user with the password that Login checks; User.Pwd holds it DES-encoded.
        /// </summary>
        public class Account
        {
            public string password { get; set; }
            public User user { get; set; }
        }

        public List<Account> users { get; set; }
        public Product[] products { get; set; }
        public TempRegion[] regions { get; set; }
        public AttachmentCategory[] categories { get; set; }
        /// <summary>
        /// path is relative to /Content/Attachment/.
        /// </summary>
        public LastVersion lastVersion { get; set; }
        public PriceInfo[] prices { get; set; }

        public string AttachmentDir;
        public readonly Dictionary<string, Account> Tokens = new Dictionary<string, Account>();
        public readonly Dictionary<int, ProjectData> Projects = new Dictionary<int, ProjectData>();
        public readonly Dictionary<int, List<User_Product_Mapping>> Purchases = new Dictionary<int, List<User_Product_Mapping>>();

        public static Store Load(string dataDir)
        {
            Store store = JsonSerializer.Deserialize<Store>(File.ReadAllText(Path.Combine(dataDir, "store.json")));
            foreach (Account account in store.users)
                account.user.Pwd = telviria.Util.DES.DESEnCode(account.password, telviria.Util.DES.key);
            store.AttachmentDir = Path.Combine(dataDir, "Attachment");
            Directory.CreateDirectory(Path.Combine(store.AttachmentDir, "upload"));
            return store;
        }

        /// <summary>
        /// The account that the token was given to at login, or null.
        /// </summary>
        public Account ByToken(string token)
        {
            return token != null && Tokens.TryGetValue(token, out Account account) ? account : null;
        }

        public List<User_Product_Mapping> PurchasesOf(Account account)
        {
            if (!Purchases.TryGetValue(account.user.ID, out List<User_Product_Mapping> list))
                Purchases[account.user.ID] = list = new List<User_Product_Mapping>();
            return list;
        }

        /// <summary>
        /// From today's date (00:00) to the same date a year later, so that the programs' check
        /// DateTime.Now.Date >= CreateTime holds on the day of purchase. False when the token or
        /// the product is unknown.
        /// </summary>
        public bool RecordPurchase(string token, string productName)
        {
            lock (this)
            {
                Account account = ByToken(token);
                Product product = Array.Find(products, p => p.Name == productName);
                if (account == null || product == null)
                    return false;
                PurchasesOf(account).Add(new User_Product_Mapping { Product = product, CreateTime = DateTime.Today, LimitTime = DateTime.Today.AddYears(1) });
                return true;
            }
        }
    }
}
