/*
 * Reads part-table rows through DataReaderBase and then rewrites the L_ and W_ sizes of each fully
 * filled row. The new values are expressions built from the user's L and W formula templates, and
 * the original values are kept in L_View and W_View. CalculateL_W_ExpressionParse does the
 * substitution by tokenising the template and swapping named tokens for cell values.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Commons.Config;
using Jalnovik.EDS.ExcelAddIn.DataEntity.MBom;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Jalnovik.EDS.ExcelAddIn.Business.MBOM
{
    public class MbomTablePartInfoReader : DataReaderBase<PartInfoEntity>
    {
        public MbomTablePartInfoReader(EpdRangeInfoDto config)
            : base(config)
        {
        }

        #region fields&properties
        #endregion

        #region Methods
        protected override List<PartInfoEntity> GetRealData(List<Point> listRange)
        {
            List<PartInfoEntity> partInfoList = base.GetRealData(listRange);

            foreach (PartInfoEntity pEntity in partInfoList)
            {
                string l = pEntity.Data["L"];
                string t = pEntity.T_;
                string k = pEntity.Data["K"];
                string nl = pEntity.Data["NL"];

                string w = pEntity.Data["W"];
                string nw = pEntity.Data["NW"];

                // Rows with any of L, T_, K, NL, W or NW empty keep their L_ and W_ unchanged.
                if (!String.IsNullOrEmpty(l) && !String.IsNullOrEmpty(t) && !String.IsNullOrEmpty(k) && !String.IsNullOrEmpty(nl) &&
                   !String.IsNullOrEmpty(w) && !String.IsNullOrEmpty(nw))
                {
                    pEntity.L_View = pEntity.L_;
                    pEntity.W_View = pEntity.W_;
                    // K may hold separate L and W factors: "3,5" gives kL "3" for the L formula
                    // and kW "5" for the W formula. Without a comma, the same K feeds both
                    // formulas.
                    if (k != null && k.Contains(","))
                    {
                        string kL = k.Substring(0, k.IndexOf(','));
                        string kW = k.Substring(k.IndexOf(',') + 1);
                        pEntity.L_ = CalculateL_W_ExpressionParse(l, t, kL, nl, SystemOption.UserLuFormulaExpressionString);
                        pEntity.W_ = CalculateL_W_ExpressionParse(w, t, kW, nw, SystemOption.UserWuFormulaExpressionString);
                    }
                    else
                    {
                        pEntity.L_ = CalculateL_W_ExpressionParse(l, t, k, nl, SystemOption.UserLuFormulaExpressionString);
                        pEntity.W_ = CalculateL_W_ExpressionParse(w, t, k, nw, SystemOption.UserWuFormulaExpressionString);
                    }
                }
            }

            return partInfoList;
        }


        private string CalculateL_W_ExpressionParse(string lOrW, string tu, string k, string nlOrNw, string expression)
        {
            string result = null;

            // With no template configured the result is null, and that null then overwrites L_ or
            // W_.
            if (expression != null)
            {
                // A leading @ is removed from each value before substitution, so "@100" is
                // inserted as 100.
                lOrW = (lOrW != null && lOrW.StartsWith("@")) ? lOrW.Substring(1) : lOrW;
                tu = (tu != null && tu.StartsWith("@")) ? tu.Substring(1) : tu;
                k = (k != null && k.StartsWith("@")) ? k.Substring(1) : k;
                nlOrNw = (nlOrNw != null && nlOrNw.StartsWith("@")) ? nlOrNw.Substring(1) : nlOrNw;

                ExpressionTokenizer et = new ExpressionTokenizer();
                List<KeyValuePair<TokenType, string>> tokenList = et.Parser(expression);
                // Replacing in place keeps the list length, so the index stays valid and a
                // substituted value is not examined again. Example: tokens L, +, K, *, T_ with l
                // "100", k "2" and t "3" become 100, +, 2, *, 3 before ConnectToken joins them.
                for (int i = 0; i < tokenList.Count; i++)
                {
                    TokenType type = tokenList[i].Key;

                    // The substituted token keeps the original TokenType, so only its text
                    // changes.
                    if (tokenList[i].Value == "L" || tokenList[i].Value == "W")
                    {
                        tokenList.RemoveAt(i);
                        tokenList.Insert(i, new KeyValuePair<TokenType, string>(type, lOrW));
                    }
                    else if (tokenList[i].Value == "NL" || tokenList[i].Value == "NW")
                    {
                        tokenList.RemoveAt(i);
                        tokenList.Insert(i, new KeyValuePair<TokenType, string>(type, nlOrNw));
                    }
                    else if (tokenList[i].Value == "T_")
                    {
                        tokenList.RemoveAt(i);
                        tokenList.Insert(i, new KeyValuePair<TokenType, string>(type, tu));
                    }
                    else if (tokenList[i].Value == "K")
                    {
                        tokenList.RemoveAt(i);
                        tokenList.Insert(i, new KeyValuePair<TokenType, string>(type, k));
                    }
                }

                result = et.ConnectToken(tokenList);
            }

            return result;
        }
        #endregion
    }
}
