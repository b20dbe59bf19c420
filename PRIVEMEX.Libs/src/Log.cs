  /*
   * Writes diagnostic rows to the logs database. Event and EventAsync store activity rows,
   * SimpleError stores a bare error row followed by an event row, and the Error overloads store an
   * exception chain, match it against stored exception signatures and queue webmaster mail in the
   * same context. Init should run first, since it loads the webmaster address used as both sender
   * and recipient of that mail, sets SiteK and fills the bot signature cache. Every write opens
   * its own short-lived context from DbContextFactory, and the static fields are shared by all
   * callers.
   */
  using System;
using System.Linq;
using System.Threading.Tasks;
using PRIVEMEX.Data.Db._Customization.Contexts;
using PRIVEMEX.Data.Db.Context;
using PRIVEMEX.Data.Db.VG;
using PRIVEMEX.Data.Db.VgLogs;
using PRIVEMEX.Data.Libs;
using static PRIVEMEX.Data.Libs.DbEnums;
using Microsoft.EntityFrameworkCore;
using Timer = System.Threading.Timer;
using Microsoft.AspNetCore.Http;

namespace PRIVEMEX.Libs
{
    static public class Log
    {
        /// <summary>
        /// Filled only by Init from the first SingletonT row. It is used as both FromAddr and
        /// ToAddr of every queued email, so it stays null until Init runs.
        /// </summary>
        private static string WebmasterAddr;
        private const string DefaultSiteK = "priveMex";
        /// <summary>
        /// Stamped on every row and email subject; Init overwrites it with its argument, which
        /// defaults to DefaultSiteK.
        /// </summary>
        public static string SiteK = "PRIVEMEX";

        /// <summary>
        /// Time of the last failure alert mail. Starting in 2000 lets the first failure after
        /// startup always send one; after that, further alerts wait 15 minutes.
        /// </summary>
        private static DateTime sLastCatastrophe = new DateTime(2000, 1, 1);

        // I call this "unknownError". If someone reports an error with this exception, I should look up what the error really was.
        public const string UnknownError = "*";

        /// <summary>
        /// Lowercased signatures, cached on first read and not reloaded afterwards, so changes to
        /// BotSignatureTs are not seen by a running process.
        /// </summary>
        private static string[] _BotSigs = null;
        private static string[] BotSigs
        {
            get
            {
                if (_BotSigs == null)
                {
                    using (VgLogsContext db = DbContextFactory.NewContext<VgLogsContext>())
                    {
                        _BotSigs = db.BotSignatureTs.Select(s => s.Signature.ToLower()).ToArray();
                    }
                }
                return _BotSigs;
            }
        }

        /// <summary>
        /// Reads the webmaster address, sets SiteK and touches BotSigs so the cache query runs here
        /// instead of during a later call. It needs at least one SingletonT row, because a null
        /// from FirstOrDefault makes the EmailWebmaster read throw.
        /// </summary>
        public static void Init(string siteK = DefaultSiteK)
        {
            using (VGContext db = DbContextFactory.NewContext<VGContext>())
            {
                db.DatabaseName(); // To force context creation to have its several seconds of overhead now, not while collecting the webmaster email address.
                WebmasterAddr = db.SingletonTs.FirstOrDefault().EmailWebmaster;
                Log.SiteK = siteK;
                // Assigned only to trigger the lazy load of the signature cache.
                string[] dummy = BotSigs;
            }
        }

        /// <summary>
        /// Saves one LogT row and blocks until the insert finishes; EventAsync does the same work
        /// with SaveChangesAsync.
        /// </summary>
        public static void Event(int signedInK = 0, int workingOnK = 0, DbEnums.Event eventK = DbEnums.Event.None, string details = "")
        {
            LogT log = new LogT()
            {
                EntryTime = DateTime.UtcNow
                ,
                SiteK = SiteK
                ,
                SignedInK = signedInK
                ,
                WorkingOnK = workingOnK
                ,
                EventK = (int)eventK
                ,
                Details = details
            };

            // Long details keep their first and last 3990 characters around a 5 character marker,
            // so a 10000 character text becomes 7985 characters, under the 8000 threshold. A null
            // details value throws here.
            if (log.Details.Length >= 8000)
            {
                log.Details = log.Details.Substring(0, 3990) + " ... " + log.Details.Substring(log.Details.Length - 3990);
            }

            using (VgLogsContext vgLogsContext = DbContextFactory.NewContext<VgLogsContext>())
            {
                vgLogsContext.LogTs.Add(log);
                vgLogsContext.SaveChanges();
            }
        }

        public static async Task EventAsync(int signedInK = 0, int workingOnK = 0, DbEnums.Event eventK = DbEnums.Event.None, string details = "")
        {
            LogT log = new LogT()
            {
                EntryTime = DateTime.UtcNow
                ,
                SiteK = SiteK
                ,
                SignedInK = signedInK
                ,
                WorkingOnK = workingOnK
                ,
                EventK = (int)eventK
                ,
                Details = details
            };

            if (log.Details.Length >= 8000)
            {
                log.Details = log.Details.Substring(0, 3990) + " ... " + log.Details.Substring(log.Details.Length - 3990);
            }

            using (VgLogsContext vgLogsContext = DbContextFactory.NewContext<VgLogsContext>())
            {
                vgLogsContext.LogTs.Add(log);
                await vgLogsContext.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Stores an error row with no request data. SiteK falls back to DefaultSiteK when blank,
        /// which covers calls made before Init.
        /// </summary>
        public static void SimpleError(string errorMessage, int signedInK = 0, int workingOnK = 0)
        {
            LogErrorT log = new LogErrorT()
            {
                Time = DateTime.UtcNow
                ,
                SiteK = String.IsNullOrWhiteSpace(Log.SiteK) ? DefaultSiteK : Log.SiteK
                ,
                Version = Lib.ProgVersion
                ,
                IpAddr = ""
                ,
                StateK = ""
                ,
                Browser = ""
                ,
                SesKey = ""
                ,
                SignedInK = signedInK
                ,
                WorkingOnK = workingOnK
                ,
                Text = errorMessage
            }
            ;

            using (VgLogsContext db = DbContextFactory.NewContext<VgLogsContext>())
            {
                db.LogErrorTs.Add(log);
                db.SaveChanges();
                // LogK is read after SaveChanges so the follow-up event row can quote the saved
                // error's key; Event writes through its own context.
                Event(0, 0, DbEnums.Event.Error_Logged, String.Format("ERROR LOGGED. Error Log ID: {0} {1}", log.LogK, log.Text));
            }
        }

        /// <summary>
        /// Flattens the exception chain, stack traces included, into text and logs it as a simple
        /// error.
        /// </summary>
        public static void SimpleError(Exception ex, int signedInK = 0, int workingOnK = 0)
        {
            SimpleError(ErrorMessageDetailsToString(ex), signedInK, workingOnK);
        }

        /// <summary>
        /// Returns null when nothing is logged, the matched key when it is InactivityTimeout, the
        /// log key as text, the user-facing text of the matched ExcepMsgT row, or UnknownError when
        /// saving fails.
        /// </summary>
        public static string Error(IHttpContextAccessor httpContextAccessor
            , string stateK
            , int signedInK
            , int workingOnK
            , Exception ex
            , bool includeStackTrace = false
            , string other = ""
            )
        {
            // Missing-file and forcibly closed connection exceptions are dropped without a row or
            // mail.
            if (ex != null)
            {
                if (ex.Message.StartsWith("File does not exist."))
                {
                    return null;
                }

                if (ex.Message.Contains("An existing connection was forcibly closed"))
                {
                    return null;
                }
            }

            BrowserInfo bi = null;
            if (httpContextAccessor != null)
            {
                bi = WebUtil.GetBrowserInfo(httpContextAccessor.HttpContext);
                // Requests flagged as bots are dropped too. Without an accessor no browser data is
                // gathered, and logging goes on with null request fields.
                if (WebUtil.IsBotSignature(bi)) return null;
            }

            string version = Lib.ProgVersion;

            using (VgLogsContext db = DbContextFactory.NewContext<VgLogsContext>())
            {
                // This header ends up at the bottom of the text, because each exception in the
                // loop below is put in front of what is already there.
                string BrowserInfoString = "\r\nVersion: " + version + " ";
                BrowserInfoString += !String.IsNullOrWhiteSpace(bi?.ToString()) ? " \r\nBrowser Info: " + (bi != null ? bi.ToString() : null) : "";
                BrowserInfoString += " \r\n" + other;

                LogErrorT log = new LogErrorT()
                {
                    Time = DateTime.UtcNow
                    ,
                    SiteK = Log.SiteK
                    ,
                    Version = version
                    ,
                    IpAddr = bi?.IPAddress
                    ,
                    StateK = stateK
                    ,
                    Browser = bi?.UserAgent
                    ,
                    SesKey = bi?.TraceIdentifier
                    ,
                    SignedInK = signedInK
                    ,
                    WorkingOnK = workingOnK
                    ,
                    Text = BrowserInfoString
                }
                ;

                if (String.IsNullOrEmpty(stateK))
                {
                    stateK = "--";
                    log.StateK = stateK;
                }
                ExcepT looked = null;
                // The lookup runs on each exception in turn, outermost first, until one matches.
                // The text is prepended, so for an outer A wrapping B the result reads B, then A,
                // then the header.
                while (ex != null)
                {
                    if (looked == null) looked = LookupActionForException(db, ex);  // Lookup only on the first exception, the outermost one.
                    // A plain System.Exception prints no type name; derived types print their full
                    // name.
                    string type = ex.GetType() == typeof(Exception) ? "" : ex.GetType().FullName;
                    string stackTrace = "";
                    if (includeStackTrace) stackTrace = "\r\n" + ex.StackTrace;
                    log.Text = $"\r\n{type}\r\n{ex.Message}{stackTrace}\r\n{log.Text}";
                    ex = ex.InnerException;
                }

                if (looked != null)
                {
                    // An inactivity timeout returns its key before anything is added to the
                    // context, so no row or mail is written.
                    if (looked.ExcepMsgK == "InactivityTimeout")
                    {
                        return looked.ExcepMsgK;
                    }

                    log.Text = log.Text + "\r\n\r\nExcepT Signature: " + looked.Signature;
                    log.ExcepK = looked.ExcepK;
                }

                // Built before the try so the catch block can reuse it in its alert mail.
                string subject = $"ERROR. Site={Log.SiteK} Version={version} Machine={Environment.MachineName.ToUpper()} " +
                    $"DB={db.Database.GetDbConnection()} SignedIn={signedInK} WorkingOn={workingOnK}";

                try
                {
                    db.LogErrorTs.Add(log);

                    try
                    {
                        db.SaveChanges();
                    }
                    catch (Exception ex2)
                    {
                        // Wrapping the save failure sends it to the outer catch, which turns it
                        // into a throttled alert and UnknownError.
                        throw new Exception("Cannot save log entry. Consider just returning without any message", ex2);
                    }

                    // The event row is written only when a signed-in or worked-on person is known.
                    if (log.SignedInK > 0 | log.WorkingOnK > 0)
                    {
                        Log.Event(signedInK, workingOnK, DbEnums.Event.Error_Logged, String.Format("ERROR LOGGED. Error Log ID: {0} {1}", log.LogK, log.Text));
                    }

                    // Mail is queued for unmatched exceptions and for matches that ask for it. The
                    // email row waits in the tracker until the second SaveChanges.
                    if (looked == null || looked.DoNotifyWebmaster)
                    {
                        EmailQueueT email = new EmailQueueT()
                        {
                            FromAddr = WebmasterAddr
                            ,
                            ToAddr = WebmasterAddr
                            ,
                            Subject = subject
                            ,
                            Body = log.Text
                        };
                        db.EmailQueueTs.Add(email);
                    }

                    db.SaveChanges();

                    // Unmatched errors, and the donottelluser or gohome keys, return the saved log
                    // key as text.
                    if (looked == null) return log.LogK.ToString();
                    if (looked.ExcepMsgK.ToLower() == "donottelluser" || looked.ExcepMsgK.ToLower() == "gohome") return log.LogK.ToString();
                    if (looked.ExcepMsgK == null) return Log.UnknownError;
                    // Otherwise the key selects the ExcepMsgT row whose Text is returned. First
                    // throws when no such row exists, and that lands in the catch below.
                    return db.ExcepMsgTs.Where(m => m.ExcepMsgK == looked.ExcepMsgK).First().Text;
                }

                catch (Exception ex2)
                {
                    if (DateTime.UtcNow > sLastCatastrophe.AddMinutes(15)) // To avoid filling mailboxes with infinite messages in a cascade catastrophe.
                    {
                        // Clearing the tracker drops any unsaved log and email rows, so this save
                        // carries only the alert.
                        db.ChangeTracker.Clear();
                        db.EmailQueueTs.Add(new EmailQueueT
                        {
                            Subject = $"ERROR on site {SiteK} during error processing: {ex2.GetType().Name} {ex2.Message}"
                            ,
                            Body = subject + "\r\n\r\n" + log.Text
                            ,
                            FromAddr = WebmasterAddr
                            ,
                            ToAddr = WebmasterAddr
                        });
                        db.SaveChanges();
                        sLastCatastrophe = DateTime.UtcNow;
                    }
                    return Log.UnknownError;
                }
            }

        }

        /// <summary>
        /// Logs with no request, state "--" and no person keys, and returns the same values as the
        /// full overload.
        /// </summary>
        public static string Error(Exception ex, bool includeStackTrace = false, string other = "")
        {
            return Error(null, "--", 0, 0, ex, includeStackTrace, other);
        }

        /// <summary>
        /// Always includes stack traces and appends exceptions outermost first, unlike the overload
        /// above. Matching is tried only on the outermost exception. Returns null after a
        /// successful save and UnknownError if saving fails.
        /// </summary>
        public static string Error(Exception ex, string message, DbEnums.Event eventK = DbEnums.Event.Error_Logged)
        {
            string version = Lib.ProgVersion;

            string BrowserInfoString = "Version: " + version + " ";

            using (VgLogsContext db = DbContextFactory.NewContext<VgLogsContext>())
            {
                ExcepT looked = LookupActionForException(db, ex);

                string exceptionString = string.Empty;
                while (ex != null)
                {
                    string type = ex.GetType() == typeof(Exception) ? "" : ex.GetType().FullName;
                    exceptionString += $"\r\n{type}\r\n{ex.Message}\r\n{ex.StackTrace}";
                    ex = ex.InnerException;
                }

                if (looked != null)
                {
                    exceptionString += "\r\n\r\nExcepT Signature: " + looked.Signature;
                }

                // ExcepK is 0 when no signature matched. The caller's message comes first in the
                // text and the version line comes last.
                LogErrorT errorLog = new LogErrorT()
                {
                    Time = DateTime.UtcNow
                    ,
                    SiteK = Log.SiteK
                    ,
                    Version = version
                    ,
                    IpAddr = ""
                    ,
                    StateK = ""
                    ,
                    Browser = ""
                    ,
                    SesKey = ""
                    ,
                    SignedInK = 0
                    ,
                    WorkingOnK = 0
                    ,
                    ExcepK = looked?.ExcepK ?? 0
                    ,
                    Text = $"{message}\r\n{exceptionString}\r\n{BrowserInfoString}"
                }
                ;

                string subject = $"ERROR. Site={Log.SiteK} Version={version} Machine={Environment.MachineName.ToUpper()} " +
                    $"DB={db.Database.GetDbConnection()}";

                try
                {
                    db.LogErrorTs.Add(errorLog);
                    try
                    {
                        db.SaveChanges();
                    }
                    catch (Exception ex2)
                    {
                        throw new Exception("Cannot save log entry. Consider just returning without any message", ex2);
                    }

                    if (errorLog.SignedInK > 0 | errorLog.WorkingOnK > 0)
                    {
                        Log.Event(0, 0, eventK, string.Format($"ERROR LOGGED. Error Log ID: {errorLog.LogK} {errorLog.Text}"));
                    }

                    if (looked == null || looked.DoNotifyWebmaster)
                    {
                        EmailQueueT email = new EmailQueueT()
                        {
                            FromAddr = WebmasterAddr
                            ,
                            ToAddr = WebmasterAddr
                            ,
                            Subject = subject
                            ,
                            Body = errorLog.Text
                        };
                        db.EmailQueueTs.Add(email);
                    }

                    db.SaveChanges();
                    return null;
                }

                catch (Exception ex2)
                {
                    if (DateTime.UtcNow > sLastCatastrophe.AddMinutes(15)) // To avoid filling mailboxes with infinite messages in a cascade catastrophe.
                    {
                        // As in the overload above, clearing drops the unsaved rows so only the
                        // alert mail is written.
                        db.ChangeTracker.Clear();
                        db.EmailQueueTs.Add(new EmailQueueT
                        {
                            Subject = $"ERROR on site {SiteK} during error processing: {ex2.GetType().Name} {ex2.Message}"
                            ,
                            Body = subject + "\r\n\r\n" + errorLog.Text
                            ,
                            FromAddr = WebmasterAddr
                            ,
                            ToAddr = WebmasterAddr
                        });
                        db.SaveChanges();
                        sLastCatastrophe = DateTime.UtcNow;
                    }
                    return Log.UnknownError;
                }
            }
        }

        /// <summary>
        /// Builds "FullName: Message" and returns the first ExcepT row whose Signature occurs
        /// inside that string and whose ExcepMsgK is set, or null if none does. For example, a
        /// signature "Timeout" matches "System.TimeoutException: Timeout expired".
        /// </summary>
        public static ExcepT LookupActionForException(VgLogsContext vgLogs, Exception ex)
        {
            string lookFor = string.Format("{0}: {1}", ex.GetType().FullName, ex.Message);
            ExcepT ret = vgLogs.ExcepTs.Where(e => e.ExcepMsgK != null && lookFor.Contains(e.Signature)).FirstOrDefault();
            return ret;
        }

        /// <summary>
        /// Walks the chain outermost first and prepends each entry, so the innermost exception
        /// appears at the top; a null exception gives an empty string.
        /// </summary>
        public static string ErrorMessageDetailsToString(Exception ex)
        {
            string ret = "";

            while (ex != null)
            {
                string type = ex.GetType() == typeof(Exception) ? "" : ex.GetType().FullName;
                ret = $"\r\n{type}\r\n{ex.Message}\r\n{ex.StackTrace}\r\n{ret}";
                ex = ex.InnerException;
            }

            return ret;
        }
    }
}
