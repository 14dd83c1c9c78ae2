// Part of the stand-in for the real web server (see Program.cs): the operations of the programs'
// WebServiceSoap contract. Those that a program calls do their work on the Store; the others throw.
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CostAssistant.ServiceReference;
using Microsoft.AspNetCore.Http;
using telviria.Util;

namespace WebService
{
    public class StandInService : WebServiceSoap
    {
        private readonly Store store;
        private readonly IHttpContextAccessor http;

        public StandInService(Store store, IHttpContextAccessor http)
        {
            this.store = store;
            this.http = http;
        }

        private static ExtResult Ok(object obj) => new ExtResult { success = true, msg = "成功", obj = obj };
        private static ExtResult Fail(string msg) => new ExtResult { success = false, msg = msg };
        private const string NotLoggedIn = "登录已失效，请重新登录";
        private static bool Given(string s) => !string.IsNullOrWhiteSpace(s);

        public ExtResult Login(string Phone, string Pwd, string IP, string DeviceId)
        {
            lock (store)
            {
                Store.Account account = store.users.Find(a => a.user.Phone == Phone);
                if (account == null || account.password != Pwd)
                    return Fail("手机号或密码错误");
                account.user.token = Guid.NewGuid().ToString("N");
                account.user.LastLoginTime = DateTime.Now;
                store.Tokens[account.user.token] = account;
                return Ok(account.user);
            }
        }

        public ExtResult GetUser(string token)
        {
            lock (store)
            {
                Store.Account account = store.ByToken(token);
                return account == null ? Fail(NotLoggedIn) : Ok(account.user);
            }
        }

        /// <summary>
        /// Takes Nick, Mark, Email and Gender. A Pwd other than the stored DES form is a new
        /// password in plain text (UserInfoEditWindow sends it so).
        /// </summary>
        public ExtResult Save(User user)
        {
            lock (store)
            {
                Store.Account account = store.ByToken(user?.token);
                if (account == null)
                    return Fail(NotLoggedIn);
                account.user.Nick = user.Nick;
                account.user.Mark = user.Mark;
                account.user.Email = user.Email;
                account.user.Gender = user.Gender;
                if (Given(user.Pwd) && user.Pwd != account.user.Pwd)
                {
                    account.password = user.Pwd;
                    account.user.Pwd = DES.DESEnCode(user.Pwd, DES.key);
                }
                return Ok(account.user);
            }
        }

        /// <summary>
        /// Stores the Base64 image under /Content/Attachment/upload/ and names it in User.Image.
        /// </summary>
        public ExtResult UploadImg(string token, string pic, string picName)
        {
            lock (store)
            {
                Store.Account account = store.ByToken(token);
                if (account == null)
                    return Fail(NotLoggedIn);
                byte[] bytes;
                try { bytes = Convert.FromBase64String(pic ?? ""); }
                catch (FormatException) { return Fail("图片数据有误"); }
                string name = "upload/" + account.user.ID + "-" + Path.GetFileName(picName ?? "head.gif");
                File.WriteAllBytes(Path.Combine(store.AttachmentDir, name), bytes);
                account.user.Image = name;
                return Ok(account.user);
            }
        }

        /// <summary>
        /// The programs send all their rows each time, so what is sent replaces what was stored.
        /// </summary>
        public ExtResult SaveProject(string token, InfoType[] types, Project[] projects, ProjectUser[] users, ProjectUserMapping[] mapping)
        {
            lock (store)
            {
                Store.Account account = store.ByToken(token);
                if (account == null)
                    return Fail(NotLoggedIn);
                ProjectData data = new ProjectData { types = types, projects = projects, users = users, mapping = mapping };
                store.Projects[account.user.ID] = data;
                return Ok(data);
            }
        }

        public GridDataResultOfPriceInfo GetInfoPriceList(int startIndex, int Count)
        {
            int size = Math.Max(Count, 1);
            return new GridDataResultOfPriceInfo
            {
                items = store.prices.Skip(Math.Max(startIndex, 0)).Take(size).ToArray(),
                total = store.prices.Length,
                totalPage = (store.prices.Length + size - 1) / size
            };
        }

        /// <summary>
        /// Each argument given narrows the rows: keyWords is part of the name, orgionName (the
        /// 期刊 box: 四川省 or 成都市) names the price list, the dates (yyyy-MM-dd) bound StartTime
        /// from below and EndTime from above. PageIndex counts from 1.
        /// </summary>
        public GridDataResultOfPriceInfo ListByParm(string keyWords, string orgionName, string provinceName, string cityName, string CountyName, string startTime, string endTime, int PageIndex, int PageSize)
        {
            IEnumerable<PriceInfo> rows = store.prices;
            if (Given(keyWords)) rows = rows.Where(p => p.Name.Contains(keyWords.Trim()));
            if (Given(orgionName)) rows = rows.Where(p => p.PriceList == orgionName);
            if (Given(provinceName)) rows = rows.Where(p => p.Province == provinceName);
            if (Given(cityName)) rows = rows.Where(p => p.City == cityName);
            if (Given(CountyName)) rows = rows.Where(p => p.County == CountyName);
            if (Given(startTime))
            {
                DateTime start = DateTime.Parse(startTime, CultureInfo.InvariantCulture);
                rows = rows.Where(p => p.StartTime >= start);
            }
            if (Given(endTime))
            {
                DateTime end = DateTime.Parse(endTime, CultureInfo.InvariantCulture);
                rows = rows.Where(p => p.EndTime <= end);
            }
            List<PriceInfo> found = rows.ToList();
            int size = Math.Max(PageSize, 1);
            return new GridDataResultOfPriceInfo
            {
                items = found.Skip((Math.Max(PageIndex, 1) - 1) * size).Take(size).ToArray(),
                total = found.Count,
                totalPage = (found.Count + size - 1) / size
            };
        }

        public TempRegion[] getRegion() => store.regions;

        public GridDataResultOfAttachmentCategory GetAttachmentCategoryByToken(string token)
        {
            lock (store)
            {
                if (store.ByToken(token) == null)
                    throw new FaultException("登录已失效，请重新登录");
                return new GridDataResultOfAttachmentCategory { items = store.categories };
            }
        }

        /// <summary>
        /// Nothing is bought here: the list holds only what /test/purchase recorded. A token that no
        /// login gave is refused with a fault.
        /// </summary>
        public GridDataResultOfUser_Product_Mapping GetProductByToken(string token)
        {
            lock (store)
            {
                Store.Account account = store.ByToken(token);
                if (account == null)
                    throw new FaultException("登录已失效，请重新登录");
                return new GridDataResultOfUser_Product_Mapping { items = store.PurchasesOf(account).ToArray() };
            }
        }

        /// <summary>
        /// The path is a URL on the host that the request came to, so it holds on any port.
        /// </summary>
        public LastVersion GetLastVersion()
        {
            HttpRequest request = http.HttpContext.Request;
            return new LastVersion
            {
                version = store.lastVersion.version,
                path = request.Scheme + "://" + request.Host + "/Content/Attachment/" + store.lastVersion.path
            };
        }

        // No program calls these.
        public ExtResult ModifyPwd(string code, string Phone, string Pwd, string Pwd2) => throw new NotSupportedException();
        public ExtResult GetVerificationCode(string Phone) => throw new NotSupportedException();
        public ExtResult Register(string Nick, string Pwd, string Pwd2, string Phone, string Gender, string code, string InviteCode) => throw new NotSupportedException();
        public ExtResult ProjectListByToken(string token) => throw new NotSupportedException();
        public ExtResult DetectionLogin(string token, string IP, string Device) => throw new NotSupportedException();
        public ExtResult ListFinancialBalance(string token) => throw new NotSupportedException();
        public ExtResult SaveFinancialBalance(string token, FinancialBalance[] balances) => throw new NotSupportedException();
        public GridDataResultOfPriceInfo Get(string s) => throw new NotSupportedException();
        public ExtResult IsNewByToken(string token, DateTime lastUpdateTime) => throw new NotSupportedException();
        public string[] getProvinceForPriceInfo(string orgionName) => throw new NotSupportedException();
        public string[] getCityForPriceInfo(string provinceName) => throw new NotSupportedException();
        public string[] getCountyForPriceInfo(string cityName) => throw new NotSupportedException();
        public ExtResult CheckPhoneExist(string phone) => throw new NotSupportedException();
    }
}
