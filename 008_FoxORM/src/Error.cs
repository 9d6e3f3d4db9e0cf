using System;

namespace Fox.ORM
{
    public partial class Error
    {
        /// <summary>
        /// Keeps an exception, its inner exceptions and stack trace in the Error table. A failure
        /// to log is swallowed: logging must not raise a second error.
        /// </summary>
        public static void LogErrorInDatabase(BriroTo db, Exception ex, string UserName)
        {
            try
            {
                string message = ex.Message;
                for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                    message += Environment.NewLine + inner.Message;
                db.Errors.AddObject(new Error
                {
                    ErrorId = Guid.NewGuid(),
                    UserName = UserName,
                    Message = message,
                    StackTrace = ex.StackTrace,
                    Created = DateTime.Now
                });
                db.SaveChanges();
            }
            catch (Exception logError)
            {
                Console.WriteLine("LogErrorInDatabase: " + logError.Message);
            }
        }
    }
}
