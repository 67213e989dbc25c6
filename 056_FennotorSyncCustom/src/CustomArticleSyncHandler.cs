/*
 * Copies articles from the view t..vw_CyteDex_Article into c..VARER. DoSync first selects the
 * article numbers that are missing from VARER or whose name or Pris1 differ. It then runs an
 * insert-or-update batch for each one on the sync manager's connection, raising a progress event
 * and a message before each. Every record is logged as Pending and set to Succes once Execute
 * returns, and the run reports Succes with LastChange set to the time the sync began.
 */
using Fennotor.Common.Utils.Extensions;
using Fennotor.Interop.UniV3.UserConnections;
using System;
using System.Collections.Generic;

namespace Fennotor.Sync.Custom
{
	/// <summary> Description of CustomArticleSyncHandler. </summary>
	public class CustomArticleSyncHandler : SyncHandler
	{
		#region public properties

		public override string Description
		{
			get { return "Vare"; }
			set { throw new NotImplementedException(); }
		}

		#endregion public properties

		/// <summary>Constructor.</summary>
		public CustomArticleSyncHandler(ISyncManager syncManager) : base(syncManager)
		{
			this.SyncManager = syncManager;
		}

		protected override SyncRegisterResult DoSync(SyncRegisterArgs args)
		{
			// Taken before the difference query, so LastChange marks the start of the run rather
			// than its end.
			var syncStart = DateTime.Now;

			var results = new List<SyncRecordResult>();
			var conn = this.SyncManager.Connection;

			// The LEFT JOIN leaves va.Varenr NULL for articles with no VARER row, which selects
			// new articles; existing ones are selected only when name or Pris1 differ.
			string selectSqlArticle = @"
SELECT * FROM t..[vw_CyteDex_Article] AS v
LEFT JOIN c..VARER AS va ON va.Varenr = v.ArticleNumber
WHERE va.Varenr IS NULL
 OR (va.Varenavn1 <> v.ArticleName)
 OR (va.Pris1 <> v.ArticlePrice1);
";

            // Runs once per article number bound to @1. A new article gets number, name and
            // Pris1 here; the update path writes the same columns.
            string sqlArticle = @"
IF NOT EXISTS(SELECT * FROM c..VARER WHERE Varenr = @1)
BEGIN
 INSERT INTO c..VARER (Varenr, Varenavn1, Pris1)
  SELECT v.ArticleNumber, v.ArticleName, v.ArticlePrice1
  FROM t..[vw_CyteDex_Article] AS v
  WHERE v.ArticleNumber = @1;
END
ELSE
BEGIN
 UPDATE va
 SET Varenavn1 = v.ArticleName
 , Pris1 = v.ArticlePrice1
 FROM c..VARER AS va
 INNER JOIN t..[vw_CyteDex_Article] AS v ON v.ArticleNumber = va.Varenr
 WHERE va.Varenr = @1;
END
";

			var articleNumbers = conn.GetList<string>(selectSqlArticle);

			var progress = 0;
			var progressTotal = articleNumbers.Count;
			foreach (var articleNumber in articleNumbers) {
				// progress is incremented before use, so with three articles the events report 1,
				// 2 and 3 of 3.
				this.OnProgress(new SyncProgressEventArgs(new SyncProgress(0, 0, ++progress, progressTotal, articleNumber.ToString())));
				this.OnMessage($"Prosesserer {articleNumber}");

				var result = new SyncRecordResult { PK = articleNumber, Status = SyncHandlerStatus.Pending };
				results.Add(result);
				conn.Execute(sqlArticle, articleNumber);
				result.Status = SyncHandlerStatus.Succes;
			}

			return new SyncRegisterResult {
				Status = SyncHandlerStatus.Succes, StatusDescription = string.Empty, RecordResults = results, LastChange = syncStart
			};
		}
	}
}
