/*
 * Exposes the current trading account's figures to trade robots as a remotable IAccountInfo,
 * reading each value from TradeManager.Instance.Account at the moment its property is read. None
 * of the values are cached. While no account is set, the numeric properties return 0 and Currency
 * and Name return an empty string, so callers get defaults instead of an exception. Amounts are
 * cast to double and the account Id to int to fit the interface.
 */
using DradaRex.TradeRobots.Api;
using System;

namespace DradaRex.Terminal.TradeRobots
{
    class AccountInfo : MarshalByRefObject, IAccountInfo
    {
        /// <summary>
        /// Returning null from InitializeLifetimeService gives the remoting proxy an unlimited
        /// lease, so the object is not collected while a robot in another application domain still
        /// holds it.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public double Balance
        {
            get
            {
                if (TradeManager.Instance.Account == null)
                    return 0;

                return (double)TradeManager.Instance.Account.Balance;                
            }
        }

        public double Credit
        {
            get
            {
                if (TradeManager.Instance.Account == null)
                    return 0;

                return (double)TradeManager.Instance.Account.Credit;
            }
        }

        public string Currency
        {
            get
            {
                if (TradeManager.Instance.Account == null)
                    return string.Empty;

                return TradeManager.Instance.Account.Currency;
            }
        }

        public double Equity
        {
            get
            {
                if (TradeManager.Instance.Account == null)
                    return 0;

                return (double)TradeManager.Instance.Account.Equity;
            }
        }

        public double FreeMargin
        {
            get
            {
                if (TradeManager.Instance.Account == null)
                    return 0;

                return (double)TradeManager.Instance.Account.FreeMargin;
            }
        }

        public double Margin
        {
            get
            {
                if (TradeManager.Instance.Account == null)
                    return 0;

                return (double)TradeManager.Instance.Account.Margin;
            }
        }

        public string Name
        {
            get
            {
                if (TradeManager.Instance.Account == null)
                    return string.Empty;

                // Name is filled from the account's Description property.
                return TradeManager.Instance.Account.Description;
            }
        }

        public int Number
        {
            get
            {
                if (TradeManager.Instance.Account == null)
                    return 0;

                // The cast narrows Id to the int type that the interface's Number uses.
                return (int)TradeManager.Instance.Account.Id;
            }
        }
    }
}
