/*
 * Orders part choices for sorting, where a greater value means a more preferred choice. An
 * instance is built either from a list position alone or from rank, lifecycle status, price, stock
 * and manufacturer name. CompareTo checks those fields in that order and moves on only on a tie.
 */
using System;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels
{
    public partial class PartChoicePriority : IComparable
    {
        private readonly int rank;
        private readonly ManufacturerLifecycleStatusId lifecycleStatus;
        private readonly double price;
        private readonly double stock;
        private readonly string manufacturerName;
        /// <summary>
        /// Null unless the position constructor is used, and that constructor leaves every other
        /// field at its default.
        /// </summary>
        private readonly int? indexInList;

        public PartChoicePriority(int rank, ManufacturerLifecycleStatusId lifecycleStatus, double price, double stock, 
            string manufacturerName)
        {
            this.rank = rank;
            this.lifecycleStatus = lifecycleStatus;
            this.price = price;
            this.stock = stock;
            this.manufacturerName = manufacturerName;
        }

        public PartChoicePriority(int indexInList)
        {
            this.indexInList = indexInList;
        }

        public int CompareTo(object obj)
        {
            PartChoicePriority priority = obj as PartChoicePriority;

            if (priority == null)
            {
                // Any object that is not a PartChoicePriority, null included, sorts below this
                // one.
                return 1;
            }

            if (this.indexInList != null && priority.indexInList != null)
            {
                // Reversed, so the earlier position wins: this at 2 and the other at 5 gives
                // 5.CompareTo(2) = 1. If only one side has a position, comparison falls through to
                // the field rules below.
                return priority.indexInList.Value.CompareTo(this.indexInList.Value);
            }

            if (this.rank != priority.rank)
            {
                return this.rank.CompareTo(priority.rank);
            }

            if (this.lifecycleStatus != priority.lifecycleStatus)
            {
                return this.CompareLifecycleStatus(priority.lifecycleStatus);
            }

            if (this.price != priority.price)
            {
                // Reversed, so a price of 3 beats a price of 5.
                return priority.price.CompareTo(this.price);
            }

            if (this.stock != priority.stock)
            {
                return this.stock.CompareTo(priority.stock);
            }

            return this.manufacturerName.CompareTo(priority.manufacturerName);
        }
    }
}
