/*
 * Runs the paid-subscription flow behind a payment button. On iOS a terms popup comes first, and
 * agreeing calls ProceedToSubscription. That method restores the shared App.SubscriptionViewModel,
 * picks this user type's product and starts the store purchase. GetSubscriptionDetails wires this
 * instance's success and failure handlers to that shared view model. The success handler sends the
 * receipt and order id to SubscribeService, then marks the user subscribed or signs them out.
 * IsButtonClicked blocks double taps, and static App flags carry state between these steps.
 */
using System;
using RenmeTo.Helpers;
using RenmeTo.Models.Common;
using RenmeTo.Models.InAppPurchase;
using RenmeTo.Popups;
using RenmeTo.Services.InAppPurchase;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.InAppPurchase
{
    public class PaymentViewModel : BaseViewModel
    {

        /// <summary>
        /// Set on the first ProceedToSubscription run so product lookup and handler wiring happen
        /// once per instance.
        /// </summary>
        bool isInitialize;

        public PaymentViewModel()
        {
            isInitialize = false;


        }

        string _ProductId { get; set; }
        public string ProductId
        {
            get { return _ProductId; }
            set
            {
                _ProductId = value;
                SetPropertyChanged("ProductId");
            }
        }

        string _ProductPrice { get; set; }
        public string ProductPrice
        {
            get { return _ProductPrice; }
            set
            {
                _ProductPrice = value;
                SetPropertyChanged("ProductPrice");
            }
        }

        /// <summary>
        /// Returns at once while a purchase attempt is in progress. On iOS, Agree (true) proceeds
        /// to the purchase and any other answer signs the user out. That cancel branch does not
        /// reset IsButtonClicked.
        /// </summary>
        public async void btnPayment_ClickAsync(bool IsFromSignup)
        {
            if (IsButtonClicked) return;

            IsButtonClicked = true;

            if (Device.RuntimePlatform == Device.iOS)
            {
                WebViewConfirmationPopup popup = new WebViewConfirmationPopup();
                WebViewConfirmationPopupViewModel viewModel = new WebViewConfirmationPopupViewModel();
                viewModel.LeftButtonName = RenmeTo.Helpers.Keys.AgreeCapsText;
                viewModel.RightButtonName = RenmeTo.Helpers.Keys.CancelCapsText;
                viewModel.Title = "Subscription Terms";
                viewModel.SourceUrl = Helpers.Keys.SubscriptionPrivacyURL;
                popup.BindingContext = viewModel;

                await ShowPopup(popup);

                // The callback is attached only after ShowPopup has been awaited, so the popup's
                // buttons report through this handler.
                viewModel.ConfirmResult = async (sender1, e1) =>
                {
                    await ClosePopup(false);
                    if (e1)
                        ProceedToSubscription(IsFromSignup);
                    else
                    {
                        BaseSignOut();
                    }
                };

                viewModel = null;
            }
            else
                ProceedToSubscription(IsFromSignup);
        }


        /// <summary>
        /// ProductId must be set before the check below. GetSubscriptionDetails has no await
        /// outside its catch, so it runs synchronously here even though it is not awaited.
        /// </summary>
        async void ProceedToSubscription(bool IsFromSignup)
        {
            {
				try
				{
                    App.IsFromSignup = IsFromSignup;
                    // Removing before adding leaves this instance subscribed once, however many
                    // times the button is pressed.
                    App.ClosePopupEvent -= App_ClosePopupEvent;
                    App.ClosePopupEvent += App_ClosePopupEvent;

					RenmeTo.ViewModels.Popup.ProgressViewModel.ShowAlert("");

                    // When the shared view model raises ShowIAPHandler, the store's
                    // RestoreProducts is called.
                    App.SubscriptionViewModel.ShowIAPHandler += (object sender, EventArgs e) =>
                    {
                        App.SubscriptionViewModel.TheInAppService.RestoreProducts();
                    };
					App.SubscriptionViewModel.RestoreState(App.Current.Properties);
					if (!isInitialize)
					{
						isInitialize = true;
						GetSubscriptionDetails();
					}


					// ProductId stays empty when the product list did not hold exactly two entries
					// or the lookup threw. The user then sees a server error instead of a
					// purchase.
					if (!string.IsNullOrEmpty(ProductId))
					{
                        App.IsFromInAppPurchasePopup = true;
                        App.SubscriptionViewModel.TheInAppService.PurchaseProduct(ProductId);

						// On Android the progress popup closes right after the purchase starts. On
						// iOS it stays open until ClosePopupEvent or a result handler closes it.
						if (Device.RuntimePlatform == Device.Android)
						{
							await ClosePopup(false);
						}
					}
					else
					{
						await ClosePopup(false);
                        AlertPopupViewModel.Alert(RenmeTo.Helpers.Keys.ServerErrorMsg.ToUpper(), RenmeTo.Helpers.Keys.OkCapsText, TextAlignment.Center);
					}
				}
				catch (Exception ex)
				{
					await ClosePopup(false);
				}
                // Reached after both a normal run and a caught exception, so the button can be
                // used again.
                IsButtonClicked = false;
            }
        }



        /// <summary>
        /// Ignored while a logout is in progress. Otherwise it closes the open popup and clears the
        /// in-app-purchase flag.
        /// </summary>
        async void App_ClosePopupEvent(object sender, EventArgs e)
        {
			if (!App.IsLoggingOut)
			{
                await ClosePopup(false);
				App.IsFromInAppPurchasePopup = false;
			}
        }




        /// <summary>
        /// Raised by the shared subscription view model, which passes itself as sender. The receipt
        /// and purchase list are read from it.
        /// </summary>
        private async void ProductPurchaseSuccessHandler(object sender, EventArgs e)
        {
            {

                RenmeTo.ViewModels.Popup.ProgressViewModel.ShowAlert("");
                var model = new IAPSubscriptionInputModel();
                InAppViewModel details = (InAppViewModel)sender;

                model.UserId = Settings.UserId;
                model.Receipt = details.Receipt;
                // 1 is used for iOS and changed to 2 on Android below.
                model.DeviceType = 1;

                var agentOrderId = string.Empty;
                var lenderOrderId = string.Empty;

                if (Device.RuntimePlatform == Device.Android)
                {
                    model.DeviceType = 2;
                    // The Android receipt is a JSON string. It is parsed into the same model type
                    // only to read its OrderId.
                    var amModel = JsonConvert.DeserializeObject<IAPSubscriptionInputModel>(model.Receipt);

                    if (App.UserType == RenmeTo.Helpers.Keys.userTypeAgent)
                    {
                        model.ProductType = "AgentMembershipProduct";
                        agentOrderId = amModel.OrderId;
                        model.OrderId = agentOrderId;
                    }
                    else
                    {
                        model.ProductType = "LenderMembershipProduct";
                        lenderOrderId = amModel.OrderId;
                        model.OrderId = lenderOrderId;
                    }
                }

                if (Device.RuntimePlatform == Device.iOS)
                {
                    // Takes the order id for each known product, skipping null ids. If several
                    // purchases match one product, the last one wins.
                    foreach (var item in details.Purchases)
                    {
                        if (item.ProductId == App.AgentProduct && item.OrderId != null)
                            agentOrderId = item.OrderId;
                        if (item.ProductId == App.LenderProduct && item.OrderId != null)
                            lenderOrderId = item.OrderId;
                    }

                    if (App.UserType == RenmeTo.Helpers.Keys.userTypeAgent)
                    {
                        model.ProductType = "AgentMembershipProduct";
                        model.OrderId = agentOrderId;
                    }
                    else
                    {
                        model.ProductType = "LenderMembershipProduct";
                        model.OrderId = lenderOrderId;
                    }
                }

                // A null response shows the server error popup, and a false Result shows the
                // cannot-buy popup. Both sign the user out once OK is pressed.
                var response = await InAppPurchaseServices.SubscribeService(model);
                if (response != null)
                {
                    if (response.Result)
                    {
                        await ClosePopup(false);
                        Settings.IsSubscribedUser = true;
                                  
                        // Called only after the backend confirms and IsSubscribedUser has been
                        // stored.
                        Open_VerificationReferFriendScreen();

                    }
                    else
                    {
                        await ClosePopup(false);
                        var confirmPopup = new AsyncAlertPopupView(false);
                        var confirmViewModel = new ConfirmPopupViewModel();
                        confirmViewModel.LeftButtonName = RenmeTo.Helpers.Keys.OkCapsText;
                        confirmViewModel.Message = RenmeTo.Helpers.Keys.NotAbleToBuyProductMsg.ToUpper();
                        confirmPopup.BindingContext = confirmViewModel;

                        await ShowPopup(confirmPopup);
                        confirmViewModel.ConfirmResult = async (object senderCVM, bool e_CVM) =>
                        {
                            await ClosePopup(false);
                            BaseSignOut();
                        };
                        confirmViewModel = null;
                    }
                }
                else
                {
                    await ClosePopup(false);

                    var confirmPopup = new AsyncAlertPopupView(false);
                    var confirmViewModel = new ConfirmPopupViewModel();
                    confirmViewModel.LeftButtonName = RenmeTo.Helpers.Keys.OkCapsText;
                    confirmViewModel.Message = RenmeTo.Helpers.Keys.ServerErrorMsg.ToUpper();
                    confirmPopup.BindingContext = confirmViewModel;

                    await ShowPopup(confirmPopup);
                    confirmViewModel.ConfirmResult = async (object senderCVM, bool e_CVM) =>
                    {

                        await ClosePopup(false);
                        BaseSignOut();
                    };
                    confirmViewModel = null;
                }
            }
        }

        /// <summary>
        /// A failed or cancelled purchase re-enables the button, closes the progress popup and
        /// signs the user out.
        /// </summary>
        async void FailedHandler(object sender, EventArgs e)
        {
            IsButtonClicked = false;

            await ClosePopup(false);

            BaseSignOut();
        }

        public async void GetSubscriptionDetails()
        {
            try
            {
                RenmeTo.ViewModels.Popup.ProgressViewModel.ShowAlert("");
                // Exactly two products are expected. Plans[0] is the agent plan and Plans[1] the
                // other user type. The price is read from Products by index, not from the product
                // Find returned, so it relies on both lists sharing the same order.
                if (App.SubscriptionViewModel.Products.Count == 2)
                {
                    if (App.UserType == RenmeTo.Helpers.Keys.userTypeAgent)
                    {
                        // Find returns null if no product matches the plan. Reading ProductId then
                        // throws into the catch and leaves ProductId unset.
                        var yearProduct = App.SubscriptionViewModel.Products.Find(p => p.ProductId == App.SubscriptionViewModel.Plans[0]);
                        ProductId = yearProduct.ProductId;
                        ProductPrice = App.SubscriptionViewModel.Products[0].Price;
                    }
                    else
                    {
                        var yearProduct = App.SubscriptionViewModel.Products.Find(p => p.ProductId == App.SubscriptionViewModel.Plans[1]);
                        ProductId = yearProduct.ProductId;
                        ProductPrice = App.SubscriptionViewModel.Products[1].Price;
                    }

                    // Handlers are attached only once products are known. Unsubscribing first
                    // keeps a single registration per instance.
                    App.SubscriptionViewModel.ProductPurchaseSuccessHandler -= ProductPurchaseSuccessHandler;
                    App.SubscriptionViewModel.ProductPurchaseSuccessHandler += ProductPurchaseSuccessHandler;

                    App.SubscriptionViewModel.FailedHandler -= FailedHandler;
                    App.SubscriptionViewModel.FailedHandler += FailedHandler;
                }
            }
            catch (Exception ex)
            {
                // Only the progress popup is closed on failure, and the empty ProductId leads
                // ProceedToSubscription to its error branch.
                await ClosePopup(false);
            }
        }
    }
}
