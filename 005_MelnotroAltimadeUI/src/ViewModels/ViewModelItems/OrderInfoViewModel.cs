/*
 * Turns a submitted order into two display lines and a command. Initialize, which the constructor
 * runs, copies the board name and stage and builds the order and ordered-by descriptions. The
 * command hands the order back to the repository to open its details.
 */
using Melnotro.Altimade.Contracts.Enums;
using Melnotro.Altimade.Contracts.Model;
using Melnotro.Altimade.Contracts.Repositories;
using Melnotro.Altimade.UI.Infrastructure.ViewModels;
using Melnotro.Altimade.UI.Properties;
using Melnotro.Controls.Wpf;
using System.Windows.Input;
using ViewModelBase = Melnotro.Altimade.UI.Infrastructure.ViewModels.ViewModelBase;

namespace Melnotro.Altimade.UI.ViewModels.ViewModelItems
{
    public sealed class OrderInfoViewModel : ViewModelBase
    {
        private readonly IRepository repository;
        private readonly ISubmittedOrder order;

        private ICommand openOrderInfoCommand;
        private string boardName;
        private ManufacturingStage stage;
        private string orderDescription;
        private string orderByDescription;

        public OrderInfoViewModel(IRepository repository, ISubmittedOrder order)
        {
            this.repository = repository;
            this.order = order;

            Initialize();
        }

        /// <summary>
        /// Created on first access and cached, so bindings always get the same command instance.
        /// </summary>
        public ICommand OpenOrderInfoCommand => openOrderInfoCommand ?? (openOrderInfoCommand = new SimpleCommand(OpenOrderInfo));

        public string BoardName
        {
            get => boardName;
            set => Set(ref boardName, value);
        }

        public ManufacturingStage Stage
        {
            get => stage;
            set => Set(ref stage, value);
        }

        public string OrderDescription
        {
            get => orderDescription;
            set => Set(ref orderDescription, value);
        }

        public string OrderByDescription
        {
            get => orderByDescription;
            set => Set(ref orderByDescription, value);
        }

        public override void Initialize(object options = null)
        {
            // With no order, both descriptions read Resources.NotAvailable, and BoardName and
            // Stage keep their defaults.
            if (order is null)
            {
                OrderDescription = Resources.NotAvailable;
                OrderByDescription = Resources.NotAvailable;
                return;
            }

            BoardName = order.BoardName;
            Stage = order.Stage;

            // Only counts above one take the plural word; a count of 1 or 0 uses the singular.
            string boardMessage = order.BoardCount > 1 ? Resources.BoardsLower : Resources.BoardLower;

            OrderDescription = $"{order.BoardCount} {boardMessage}";

            // At the Shipping stage no date is added. Complete shows "delivered by" and other
            // stages show "delivery by", for example "3 boards, delivery by Mar 05".
            if (Stage != ManufacturingStage.Shipping)
            {
                string dateMessage = Stage == ManufacturingStage.Complete ? Resources.DeliveredByShort : Resources.DeliveryByShort;
                OrderDescription += $", {dateMessage} {order.ExpectedDate:MMM dd}";
            }

            // A null or empty order number is shown as Resources.NotAvailable instead of a blank
            // after the #.
            string orderId = string.IsNullOrEmpty(order.OrderNumber) ? Resources.NotAvailable : order.OrderNumber;

            // The order date uses a 12-hour clock with AM/PM and is formatted with the current
            // culture.
            OrderByDescription = $"{Resources.Order} #{orderId}, {Resources.OrderedBy} {order.OrderedBy}, " +
                $"{order.OrderDate:MMM dd, hh:mm tt}";
        }

        private void OpenOrderInfo()
        {
            // Passes the stored order to the repository unchanged.
            repository.OpenOrderInfo(order);
        }
    }
}
